using System;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream
{
    /// <summary>
    /// Contains all events for streaming program management.
    /// </summary>
    public interface IStreamingProgramEventManagerRelay : IRelay
    {
        /// <summary>
        /// Raised when a streaming program has been added. Passes the stream identifier as EventArgs.
        /// </summary>
        event EventHandler<EventArgs<byte>> StreamSourceAdded;

        /// <summary>
        /// Raised when a steaming program has been removed. Passes the stream identifier as EventArgs.
        /// </summary>
        event EventHandler<EventArgs<byte>> StreamSourceRemoved;

        /// <summary>
        /// Raised when there has been a change of a stream's state. Passes the StreamStateDescriptor as EventArgs.
        /// </summary>
        event EventHandler<EventArgs<IStreamStateDescriptor>> StreamStateChanged;

        /// <summary>
        /// Raised when there has been a change of a stream's capabilities. Passes the <see cref="IStreamCapabilitiesDescriptor"/> as EventArgs.
        /// </summary>
        event EventHandler<EventArgs<IStreamCapabilitiesDescriptor>> StreamCapabilitiesChanged;

        /// <summary>
        /// Raised when the global change status is set to streaming enabled state. Public API equivalent is StreamDescriptorChanged.
        /// </summary>
        event EventHandler StreamingEnabled;

        /// <summary>
        /// Raised when the global change status is set to streaming disabled state. Public API equivalent is StreamDescriptorChanged.
        /// </summary>
        event EventHandler StreamingDisabled;

        /// <summary>
        /// Raised when a stream has been activated. Passes the stream identifier as EventArgs.
        /// </summary>
        event EventHandler<EventArgs<byte>> StreamActivated;

        /// <summary>
        /// Raised when a stream has been deactivated.
        /// </summary>
        event EventHandler StreamDeactivated;

        /// <summary>
        /// Raised when a stream has been paused. Passes the stream identifier as EventArgs.
        /// </summary>
        event EventHandler<EventArgs<byte>> StreamPaused;

        /// <summary>
        /// Raised when a stream has been resumed. Passes the stream identifier as EventArgs.
        /// </summary>
        event EventHandler<EventArgs<byte>> StreamResumed;
    }
}
