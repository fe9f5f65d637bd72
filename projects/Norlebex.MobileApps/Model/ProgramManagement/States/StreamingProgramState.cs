/*
 * Handles program-change events while a streaming program is the engine's current state, moving
 * the engine to a toggle or streaming state. Each handler checks its argument for null, calls
 * KeepState on the incoming program, then calls MoveToState with a newly created state. The toggle
 * path first pops the current program and calls ResetState on it unless it is that same toggle
 * program.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;


namespace Norlebex.MobileApps.Model.ProgramManagement.States
{
    public sealed class StreamingProgramState : StreamingProgramStateBase
    {
        #region Constructors

        public StreamingProgramState(IProgramStateEngine programStateEngine,
                                     IStreamingProgram streamingProgram)
            : base(programStateEngine, streamingProgram) {}

        #endregion

        #region IStreamingProgramState implementation

        public override void OnToggleProgramChanged(IToggleProgram toggleProgram)
        {
            Guard.ArgumentNotNull(toggleProgram, "toggleProgram");

            var currentProgram = PopFromStack();
            // Casting both sides to object forces a reference comparison, ignoring any overloaded
            // equality operator.
            if ((object)currentProgram != (object)toggleProgram)
            {
                ((IModifiableProgramInternal)currentProgram).ResetState();
            }
            ((IModifiableProgramInternal)toggleProgram).KeepState();
            MoveToState(CreateToggleProgramState(toggleProgram));
        }

        public override void OnStreamingProgramActivated(IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, "streamingProgram");

            ((IModifiableProgramInternal)streamingProgram).KeepState();
            MoveToState(CreateStreamingProgramState(streamingProgram));
        }

        public override void OnStreamingProgramResumed(IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, "streamingProgram");

            // The paused program is cleared first, then the activation handler does the rest.
            ClearPausedProgram();
            OnStreamingProgramActivated(streamingProgram);
        }

        #endregion
    }
}
