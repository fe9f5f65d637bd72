/*
 * Models the state with no toggle program, in which the engine's null toggle program sentinel is
 * active. Only the arrival of fitting data leads anywhere: it resets the shared unknown program
 * and moves to the unknown state. Every other event is logged as an unexpected transition and
 * leaves the state as it is. All instances compare equal, so MoveToState ignores a move from one
 * null state to another.
 */
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Model.ProgramManagement.States
{
    public sealed class NullToggleProgramState : ProgramStateBase
    {
        private readonly IProgramStateEngine _programStateEngine;

        public NullToggleProgramState(IProgramStateEngine programStateEngine)
            : base(programStateEngine)
        {
            _programStateEngine = Guard.ArgumentNotNull(programStateEngine, nameof(programStateEngine));
        }

        public override IModifiableProgramInternal ActiveProgram => _programStateEngine.NullToggleProgram;

        public override void OnFittingDataAvailable()
        {
            // The reset comes before the move, so the unknown program is already clean when
            // MoveToState sets it active.
            _programStateEngine.UnknownToggleProgram.ResetState();
            MoveToState(new UnknownToggleProgramState(_programStateEngine));
        }

        public override void OnFittingDataUnavailable()
        {
            // Fitting data is already missing in this state, so the event is logged and nothing
            // changes.
            LogUnexpectedStateTransition();
        }

        public override void OnToggleProgramChanged(Toggle.IToggleProgram toggleProgram)
        {
            Guard.ArgumentNotNull(toggleProgram, nameof(toggleProgram));

            LogUnexpectedStateTransition(toggleProgram.ToString());
        }

        public override void OnNextToggleProgramActivated()
        {
            LogUnexpectedStateTransition();
        }

        public override void OnStreamingProgramActivated(Streaming.IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, nameof(streamingProgram));

            LogUnexpectedStateTransition(streamingProgram.ToString());
        }

        public override void OnStreamingProgramDeactivated(Streaming.IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, nameof(streamingProgram));

            LogUnexpectedStateTransition(streamingProgram.ToString());
        }

        public override void OnStreamingProgramPaused(Streaming.IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, nameof(streamingProgram));
            LogUnexpectedStateTransition(streamingProgram.ToString());
        }

        public override void OnStreamingProgramResumed(Streaming.IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, nameof(streamingProgram));

            LogUnexpectedStateTransition(streamingProgram.ToString());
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

            // Any other null state counts as equal, whichever engine it was built with.
            return obj is NullToggleProgramState;
        }

        public override int GetHashCode()
        {
            // The hash comes from the engine alone, so two null states on the same engine get the
            // same hash, as their equality requires.
            return _programStateEngine.GetHashCode();
        }
    }
}
