using System;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming
{
    /// <summary>
    /// Interface for the streaming program manager.
    /// </summary>
    public interface IStreamingProgramManager : IProgramManager<IStreamingProgram>
    {
        /// <summary>
        /// Raised when one or more properties of a streaming program has changed. See also <see cref="IStreamDescriptor"/>.
        /// </summary>
        event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramUpdated;

        /// <summary>
        /// Raised when a streaming program would be removed.
        /// </summary>
        /// <remarks>
        /// Use this event instead of the ProgramCollectionChanged event because it is private.
        /// </remarks>
        event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramRemoved;

        /// <summary>
        /// Raised when a streaming program would be added.
        /// </summary>
        /// <remarks>
        /// Use this event instead of the ProgramCollectionChanged event because it is private.
        /// </remarks>
        event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramAdded;

        /// <summary>
        /// Raised when a streaming program is paused. Passes the paused <see cref="IStreamingProgram"/> as <see cref="EventArgs{T}"/>.
        /// </summary>
        event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramPaused;

        /// <summary>
        /// Raised when a streaming program is resumed. Passes the resumed <see cref="IStreamingProgram"/> as <see cref="EventArgs{T}"/>.
        /// </summary>
        event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramResumed;

        /// <summary>
        /// Raised when a streaming program gets activated. Passes the newly activate <see cref="IStreamingProgram"/> as <see cref="EventArgs{T}"/>.
        /// </summary>
        event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramActivated;

        /// <summary>
        /// Raised when the active streaming program was deactivated.
        /// </summary>
        event EventHandler StreamingProgramDeactivated;
    }
}
