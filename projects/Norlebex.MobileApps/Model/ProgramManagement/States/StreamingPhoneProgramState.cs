/*
 * Handles program events while a streaming phone program is current. Toggle changes and streaming
 * activation or resumption are all treated as unexpected: each handler checks its argument with
 * Guard.ArgumentNotNull, then only logs the event through LogUnexpectedStateTransition.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.Model.ProgramManagement.States
{
    /// <summary>
    /// Passes its engine and streaming program unchanged to StreamingProgramStateBase and overrides
    /// just these three handlers.
    /// </summary>
    public sealed class StreamingPhoneProgramState : StreamingProgramStateBase
    {
        public StreamingPhoneProgramState(IProgramStateEngine programStateEngine, IStreamingProgram streamingProgram)
            : base(programStateEngine, streamingProgram)
        {
        }

        public override void OnToggleProgramChanged(IToggleProgram toggleProgram)
        {
            Guard.ArgumentNotNull(toggleProgram, "toggleProgram");
            // The toggle program's text is not logged, so string.Empty is passed as the program
            // description.
            LogUnexpectedStateTransition(string.Empty, "OnToggleProgramChanged");
        }

        public override void OnStreamingProgramActivated(IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, "streamingProgram");
            // The logged text comes from the argument's ToString(), not from the streaming program
            // given to the constructor.
            LogUnexpectedStateTransition(streamingProgram.ToString(), "OnStreamingProgramActivated");
        }

        public override void OnStreamingProgramResumed(IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, "streamingProgram");
            LogUnexpectedStateTransition(streamingProgram.ToString(), "OnStreamingProgramResumed");
        }
    }
}
