/*
 * Models the state in which the engine's shared unknown toggle program is active. It moves to a
 * known state when a concrete toggle program is chosen, and to the null state when fitting data
 * goes away. On streaming activation or resume it saves the unknown program on the stack and moves
 * to a streaming state. Events for fitting data and for the next program only reset the unknown
 * program, because all unknown states compare equal and MoveToState skips the move.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.Model.ProgramManagement.States
{
    public sealed class UnknownToggleProgramState : ProgramStateBase
    {
        private readonly IProgramStateEngine _programStateEngine;

        public UnknownToggleProgramState(IProgramStateEngine programStateEngine)
            : base(programStateEngine)
        {
            _programStateEngine = Guard.ArgumentNotNull(programStateEngine, nameof(programStateEngine));
        }

        public override IModifiableProgramInternal ActiveProgram => _programStateEngine.UnknownToggleProgram;

        public override void OnFittingDataAvailable()
        {
            ActiveProgram.ResetState();
            // MoveToState(this) returns at once because a state equals itself. The only effect is
            // the reset, and this state's stopwatch keeps running.
            MoveToState(this);
        }

        public override void OnFittingDataUnavailable()
        {
            ActiveProgram.ResetState();
            MoveToState(new NullToggleProgramState(_programStateEngine));
        }

        public override void OnToggleProgramChanged(Toggle.IToggleProgram toggleProgram)
        {
            Guard.ArgumentNotNull(toggleProgram, nameof(toggleProgram));

            toggleProgram.ResetState();
            // The incoming program is reset before it becomes active, the same as in the known
            // state.
            MoveToState(new KnownToggleProgramState(_programStateEngine, toggleProgram));
        }

        public override void OnNextToggleProgramActivated()
        {
            ActiveProgram.ResetState();
            MoveToState(this);
        }

        public override void OnStreamingProgramActivated(Streaming.IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, nameof(streamingProgram));

            // PushOntoStack rejects a null argument, so this step needs the engine's unknown
            // program to be an IToggleProgram.
            PushOntoStack(ActiveProgram as Toggle.IToggleProgram);
            streamingProgram.KeepState();

            MoveToState(CreateStreamingProgramState(streamingProgram));
        }

        public override void OnStreamingProgramDeactivated(Streaming.IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, nameof(streamingProgram));

            LogUnexpectedStateTransition(streamingProgram.ToString(), nameof(OnStreamingProgramDeactivated));
        }

        public override void OnStreamingProgramPaused(Streaming.IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, nameof(streamingProgram));

            LogUnexpectedStateTransition(streamingProgram.ToString(), nameof(OnStreamingProgramPaused));
        }

        public override void OnStreamingProgramResumed(Streaming.IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, nameof(streamingProgram));

            // Resuming resets the paused program to the null sentinel, then takes the same path as
            // a fresh activation.
            ClearPausedProgram();
            OnStreamingProgramActivated(streamingProgram);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is UnknownToggleProgramState;
        }

        public override int GetHashCode()
        {
            // The XOR with 17 keeps this hash apart from a null state's hash on the same engine,
            // since that state uses the engine hash unchanged.
            return _programStateEngine.GetHashCode() ^ 17;
        }
    }
}
