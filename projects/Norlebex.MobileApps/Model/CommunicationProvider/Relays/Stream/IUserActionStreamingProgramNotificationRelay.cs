using System;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream
{
    /// <summary>
    /// Contains all user actions for streaming program management.
    /// </summary>
    public interface IUserActionStreamingProgramNotificationRelay : IRelay
    {
        /// <summary>
        /// Raised when a stream has been deactivated.
        /// </summary>
        event EventHandler StreamDeactivated;

        /// <summary>
        /// Raised when a stream has been activated. Passes the identifier of the stream as <see cref="EventArgs{T}"/>.
        /// </summary>
        event EventHandler<EventArgs<byte>> StreamActivated;

        /// <summary>
        /// Raised when the pausing process of a stream has started. Passes the identifier of the stream as <see cref="EventArgs{T}"/>.
        /// </summary>
        event EventHandler<EventArgs<byte>> StreamPausing;

        /// <summary>
        /// Raised when a stream has been paused. Passes the <see cref="UserActionStreamingProgramResult"/> as <see cref="EventArgs{T}"/>.
        /// </summary>
        event EventHandler<EventArgs<UserActionStreamingProgramResult>> StreamPaused;

        /// <summary>
        /// Raised when the resuming process of a stream has started. Passes the identifier of the stream as <see cref="EventArgs{T}"/>.
        /// </summary>
        event EventHandler<EventArgs<byte>> StreamResuming;

        /// <summary>
        /// Raised when a stream has been resumed. Passes the <see cref="UserActionStreamingProgramResult"/> as <see cref="EventArgs{T}"/>.
        /// </summary>
        event EventHandler<EventArgs<UserActionStreamingProgramResult>> StreamResumed;
    }
}
