/*
 * The shared context that program states work on: the current state, the paused streaming program,
 * the unknown and null placeholder programs, a stack of toggle programs, and an analytics logger.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Model.Analytics;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.Model.ProgramManagement
{
    /// <summary>
    /// What the program states read and change on the engine that holds them.
    /// </summary>
    public interface IProgramStateEngine
    {
        /// <summary>
        /// Settable, so that a state can hand control to the next state by assigning it here.
        /// </summary>
        IProgramState ActiveProgramState { get; set; }

        IStreamingProgram PausedStreamingProgram { get; set; }

        IToggleProgram UnknownToggleProgram { get; }

        IToggleProgram NullToggleProgram { get; }

        IStreamingProgram NullStreamingProgram { get; }

        /// <summary>
        /// A Stack, so the toggle program pushed last is the first one popped.
        /// </summary>
        Stack<IToggleProgram> ProgramStack { get; }

        IDefaultAnalyticsLogger AnalyticsLogger { get; }

        /// <summary>
        /// Returns the toggle program that follows the given one.
        /// </summary>
        IToggleProgram GetNextToggleProgram(IToggleProgram sourceToggleProgram);
    }
}
