/*
 * Program state used while a streaming program is active over exactly one toggle program saved on
 * the engine's program stack. The constructor throws if the stack does not hold exactly one entry.
 * When fitting data becomes available, the state resets programs and moves to an unknown toggle
 * state. When fitting data becomes unavailable, it resets both programs and moves to the null
 * state. When its own streaming program is deactivated, it pops the saved toggle program, keeps
 * that program's state and returns to a toggle state for it. Pausing records the paused program
 * first and then follows the deactivation path. Two states are equal when they have the same
 * runtime type and the same streaming program.
 */
using System;
using System.Globalization;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Model.ProgramManagement.States
{
    public abstract class StreamingProgramStateBase : ProgramStateBase
    {
        #region Construction

        protected StreamingProgramStateBase(IProgramStateEngine programStateEngine, IStreamingProgram streamingProgram)
            : base(programStateEngine)
        {
            _programStateEngine = Guard.ArgumentNotNull(programStateEngine, "programStateEngine");
            _streamingProgram = Guard.ArgumentNotNull(streamingProgram, "streamingProgram");

            // The stack check runs last, after both fields are assigned, because it reads the
            // engine field.
            EnsureExactlyOneProgramOnStack();
        }

        #endregion

        #region StateBase

        public sealed override IModifiableProgramInternal ActiveProgram
        {
            get { return _streamingProgram; }
        }

        public sealed override void OnFittingDataAvailable()
        {
            // The streaming program is reset first, before the toggle program is popped.
            ActiveProgram.ResetState();

            // Streaming program probably still active -> back to unknown program state
            IProgramState newState = new UnknownToggleProgramState(_programStateEngine);
            // The new state is created before the pop, and its ActiveProgram is compared with the
            // popped program.
            IToggleProgram program = PopFromStack();
            // The comparison is by reference. If the popped program is the new state's active
            // program, it is reset only once, by the next line.
            if (program != newState.ActiveProgram)
            {
                program.ResetState();
            }
            newState.ActiveProgram.ResetState();

            MoveToState(newState);
        }

        public sealed override void OnFittingDataUnavailable()
        {
            // Guard situation, shouldn't occur when modifier correctly indicates unavailability
            ActiveProgram.ResetState();

            // Streaming program early deactivated on lost data -> back to no program state
            PopFromStack().ResetState();
            // The popped toggle program is reset, not kept, so nothing is restored when the state
            // moves to the null state.
            MoveToState(new NullToggleProgramState(_programStateEngine));
        }

        public sealed override void OnNextToggleProgramActivated()
        {
            // Toggle activation is not a valid move while streaming. It is only logged, and the
            // state stays the same.
            LogUnexpectedStateTransition(string.Empty, "OnNextToggleProgramActivated");
        }

        public sealed override void OnStreamingProgramDeactivated(IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, "streamingProgram");

            // Interface operands are compared by reference. A deactivation event for some other
            // streaming program is logged and ignored.
            if (streamingProgram != ActiveProgram)
            {
                LogUnexpectedStateTransition(streamingProgram.ToString(), "OnStreamingProgramDeactivated");
                return;
            }

            IToggleProgram program = PopFromStack();
            // KeepState is called instead of ResetState, so the toggle program comes back with its
            // settings from before streaming.
            program.KeepState();
            MoveToState(CreateToggleProgramState(program));
        }

        public sealed override void OnStreamingProgramPaused(IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, "streamingProgram");

            if (streamingProgram != ActiveProgram)
            {
                LogUnexpectedStateTransition(streamingProgram.ToString(), "OnStreamingProgramPaused");
                return;
            }

            // The paused program is recorded before the call that pops the stack and changes
            // state.
            SetPausedProgram(streamingProgram);
            OnStreamingProgramDeactivated(streamingProgram);
        }

        public override string ToString()
        {
            // An empty stack is shown as "<null>". Otherwise the top entry is shown, giving
            // something like "Base (stack: P1)".
            return string.Format(CultureInfo.InvariantCulture,
                "{0} (stack: {1})", base.ToString(),
                _programStateEngine.ProgramStack.Count == 0 ? "<null>" : _programStateEngine.ProgramStack.Peek().ToString());
        }

        #endregion

        #region Base Overrides

        protected bool Equals(StreamingProgramStateBase other)
        {
            return Equals(_streamingProgram, other._streamingProgram);
        }

        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(null, obj)) return false;
            if (Object.ReferenceEquals(this, obj)) return true;
            // Runtime types must match exactly, so two different derived states wrapping the same
            // streaming program are not equal.
            if (obj.GetType() != GetType()) return false;
            return Equals((StreamingProgramStateBase)obj);
        }

        public override int GetHashCode()
        {
            // The hash comes from the same field that Equals compares, which keeps the two
            // consistent.
            return _streamingProgram != null ? _streamingProgram.GetHashCode() : 0;
        }

        #endregion

        #region Helper methods

        private void EnsureExactlyOneProgramOnStack()
        {
            // Any count other than 1 throws, both 0 and 2 or more, because later transitions pop
            // exactly one toggle program.
            if (_programStateEngine.ProgramStack.Count != 1)
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture,
                        "Expected a single toggle program on stack, found: '{0}'.",
                        _programStateEngine.ProgramStack.Count));
            }
        }

        #endregion

        #region Members

        private readonly IProgramStateEngine _programStateEngine;
        private readonly IStreamingProgram _streamingProgram;
        #endregion
    }
}
