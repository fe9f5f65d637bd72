using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations;

namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming
{
    /// <summary>
    /// Defines a class that manages the streaming program.
    /// </summary>
    public interface IStreamingProgramManager : IProgramManager<IStreamingProgram>
    {
        /// <summary>
        /// Occurs when [streaming program updated].
        /// </summary>
        event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramUpdated;

        /// <summary>
        /// Occurs when [streaming program removed].
        /// </summary>
        event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramRemoved;

        /// <summary>
        /// Occurs when [streaming program added].
        /// </summary>
        event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramAdded;

        /// <summary>
        /// Occurs when [streaming program paused].
        /// </summary>
        event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramPaused;

        /// <summary>
        /// Occurs when [streaming program resumed].
        /// </summary>
        event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramResumed;

        /// <summary>
        /// Occurs when [streaming program activated].
        /// </summary>
        event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramActivated;

        /// <summary>
        /// Occurs when [streaming program deactivated].
        /// </summary>
        event EventHandler StreamingProgramDeactivated;
    }
}
