using System;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream
{
    /// <summary>
    /// Defines an interface that manages the notification of the streaming program.
    /// </summary>
    public interface IUserActionStreamingProgramNotificationRelay : IRelay
    {
        /// <summary>
        /// Occurs when [stream deactivated].
        /// </summary>
        event EventHandler StreamDeactivated;

        /// <summary>
        /// Occurs when [stream activated].
        /// </summary>
        event EventHandler<EventArgs<byte>> StreamActivated;

        /// <summary>
        /// Occurs when [stream pausing].
        /// </summary>
        event EventHandler<EventArgs<byte>> StreamPausing;

        /// <summary>
        /// Occurs when [stream paused].
        /// </summary>
        event EventHandler<EventArgs<UserActionStreamingProgramResult>> StreamPaused;

        /// <summary>
        /// Occurs when [stream resuming].
        /// </summary>
        event EventHandler<EventArgs<byte>> StreamResuming;

        /// <summary>
        /// Occurs when [stream resumed].
        /// </summary>
        event EventHandler<EventArgs<UserActionStreamingProgramResult>> StreamResumed;
    }
}
