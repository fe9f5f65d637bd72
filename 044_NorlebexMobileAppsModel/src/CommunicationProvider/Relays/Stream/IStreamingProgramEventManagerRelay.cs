using System;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream
{
    /// <summary>
    /// Defines an interface that manages the streaming program events.
    /// </summary>
    public interface IStreamingProgramEventManagerRelay : IRelay
    {

        /// <summary>
        /// Occurs when [stream source added].
        /// </summary>
        event EventHandler<EventArgs<Byte>> StreamSourceAdded;

        /// <summary>
        /// Occurs when [stream source removed].
        /// </summary>
        event EventHandler<EventArgs<Byte>> StreamSourceRemoved;

        /// <summary>
        /// Occurs when [stream state changed].
        /// </summary>
        event EventHandler<EventArgs<IStreamStateDescriptor>> StreamStateChanged;

        /// <summary>
        /// Occurs when [stream capabilities changed].
        /// </summary>
        event EventHandler<EventArgs<IStreamCapabilitiesDescriptor>> StreamCapabilitiesChanged;

        /// <summary>
        /// Occurs when [streaming enabled].
        /// </summary>
        event EventHandler StreamingEnabled;

        /// <summary>
        /// Occurs when [streaming disabled].
        /// </summary>
        event EventHandler StreamingDisabled;

        /// <summary>
        /// Occurs when [stream activated].
        /// </summary>
        event EventHandler<EventArgs<Byte>> StreamActivated;

        /// <summary>
        /// Occurs when [stream deactivated].
        /// </summary>
        event EventHandler StreamDeactivated;

        /// <summary>
        /// Occurs when [stream paused].
        /// </summary>
        event EventHandler<EventArgs<Byte>> StreamPaused;

        /// <summary>
        /// Occurs when [stream resumed].
        /// </summary>
        event EventHandler<EventArgs<Byte>> StreamResumed;
    }
}
