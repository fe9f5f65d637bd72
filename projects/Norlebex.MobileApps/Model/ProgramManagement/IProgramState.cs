using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.Model.ProgramManagement
{
    /// <summary>
    /// One state of the program state engine; it reacts to program events by moving to the next
    /// state.
    /// </summary>
    public interface IProgramState
    {
        IModifiableProgramInternal ActiveProgram { get; }

        void OnFittingDataAvailable();

        void OnFittingDataUnavailable();

        void OnToggleProgramChanged(IToggleProgram toggleProgram);

        void OnNextToggleProgramActivated();

        void OnStreamingProgramActivated(IStreamingProgram streamingProgram);

        void OnStreamingProgramDeactivated(IStreamingProgram streamingProgram);

        void OnStreamingProgramPaused(IStreamingProgram streamingProgram);

        void OnStreamingProgramResumed(IStreamingProgram streamingProgram);
    }
}
