/*
 * Represents the state while a phone streaming program is active, reusing the shared
 * streaming-state transitions from its base. Toggle program changes and streaming program
 * activation or resumption are not valid here. Each of these is argument-checked, then only logged
 * as an unexpected transition, leaving the state and the program stack unchanged.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.States
{
    using Core;
    using Streaming;
    using Toggle;

    public sealed class StreamingPhoneProgramState : StreamingProgramStateBase
    {
        public StreamingPhoneProgramState(IProgramStateEngine programStateEngine, IStreamingProgram streamingProgram) 
            : base(programStateEngine, streamingProgram) {}

        public override void OnToggleProgramChanged(IToggleProgram toggleProgram)
        {
            Guard.ArgumentNotNull(toggleProgram, "toggleProgram");
            
            // Unlike the two overrides below, no program text is included in this log entry.
            LogUnexpectedStateTransition(string.Empty, "OnToggleProgramChanged");
        }

        public override void OnStreamingProgramActivated(IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, "streamingProgram");

            LogUnexpectedStateTransition(streamingProgram.ToString(), "OnStreamingProgramActivated");
        }

        public override void OnStreamingProgramResumed(IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, "streamingProgram");

            LogUnexpectedStateTransition(streamingProgram.ToString(), "OnStreamingProgramResumed");
        }
    }
}
