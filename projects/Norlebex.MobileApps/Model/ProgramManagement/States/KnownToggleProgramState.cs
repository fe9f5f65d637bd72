/*
 * Models the state in which one toggle program, fixed at construction, is active. Each event
 * handler resets or keeps the state of the programs involved, then passes a newly built successor
 * state to MoveToState in the base class, which swaps the active programs and installs the new
 * state on the engine. Events that make no sense here are only logged. Equality depends on the
 * held toggle program, so a move to a state for an equal program is treated as no transition.
 */
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Model.ProgramManagement.States
{
    public sealed class KnownToggleProgramState : ProgramStateBase
    {
        private readonly IProgramStateEngine _programStateEngine;
        /// <summary>
        /// The program this state keeps active. Equals and GetHashCode also depend on it, so two
        /// instances holding equal programs count as the same state.
        /// </summary>
        private readonly Toggle.IToggleProgram _knownToggleProgram;

        public KnownToggleProgramState(IProgramStateEngine programStateEngine, Toggle.IToggleProgram knownToggleProgram)
            : base(programStateEngine)
        {
            _programStateEngine = Guard.ArgumentNotNull(programStateEngine, nameof(programStateEngine));
            _knownToggleProgram = Guard.ArgumentNotNull(knownToggleProgram, nameof(knownToggleProgram));
        }

        public override IModifiableProgramInternal ActiveProgram => _knownToggleProgram;

        public override void OnFittingDataAvailable()
        {
            // The successor is built before the resets, so both the current program and the
            // engine's shared unknown program start clean. Its timing stopwatch starts here, at
            // construction, not when it is installed.
            var newState = new UnknownToggleProgramState(_programStateEngine);

            ActiveProgram.ResetState();
            newState.ActiveProgram.ResetState();

            MoveToState(newState);
        }

        public override void OnFittingDataUnavailable()
        {
            ActiveProgram.ResetState();
            MoveToState(new NullToggleProgramState(_programStateEngine));
        }

        public override void OnToggleProgramChanged(Toggle.IToggleProgram toggleProgram)
        {
            Guard.ArgumentNotNull(toggleProgram, nameof(toggleProgram));

            // The reset runs even when the new program equals the current one. In that case
            // MoveToState returns early, and the reset is the only effect.
            toggleProgram.ResetState();
            MoveToState(new KnownToggleProgramState(_programStateEngine, toggleProgram));
        }

        public override void OnNextToggleProgramActivated()
        {
            var streamingProgram = _programStateEngine.GetNextToggleProgram(ActiveProgram as Toggle.IToggleProgram);
            // The engine reports that there is no further toggle program by returning its null
            // sentinel, checked by reference. This state then falls back to the unknown program
            // rather than entering the null state.
            if (ReferenceEquals(streamingProgram, _programStateEngine.NullToggleProgram))
            {
                _programStateEngine.UnknownToggleProgram.ResetState();
                MoveToState(new UnknownToggleProgramState(_programStateEngine));
                return;
            }

            streamingProgram.ResetState();
            MoveToState(new KnownToggleProgramState(_programStateEngine, streamingProgram));
        }

        public override void OnStreamingProgramActivated(Streaming.IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, nameof(streamingProgram));

            // The current toggle program is saved on the engine's program stack before this state
            // is left. The streaming program keeps its state instead of being reset. The cast
            // always succeeds because the held program is typed as an IToggleProgram.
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

            // Resuming first resets the engine's paused program to its null sentinel, then takes
            // the same path as a fresh activation.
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

            return obj is KnownToggleProgramState && Equals((KnownToggleProgramState)obj);
        }

        public override int GetHashCode()
        {
            // Hashing the same program that Equals compares keeps equal states at equal hashes.
            return _knownToggleProgram?.GetHashCode() ?? 0;
        }

        private bool Equals(KnownToggleProgramState other)
        {
            return Equals(_knownToggleProgram, other._knownToggleProgram);
        }
    }
}
