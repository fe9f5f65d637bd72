/*
 * Base for states in which a streaming program is active on top of exactly one suspended toggle
 * program held on the engine's program stack. Leaving the state pops that toggle program and moves
 * the engine to a toggle program state. This happens when fitting data changes or when the
 * streaming program is deactivated or paused. Program state is reset or kept depending on the
 * event. States compare equal when they are the same concrete type and hold the same streaming
 * program.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.States
{
    using System;
    using System.Globalization;
    using Core;
    using Streaming;
    using Toggle;

    public abstract class StreamingProgramStateBase : ProgramStateBase
    {
        private readonly IProgramStateEngine _programStateEngine;
        private readonly IStreamingProgram _streamingProgram;

        protected StreamingProgramStateBase(IProgramStateEngine programStateEngine, IStreamingProgram streamingProgram) 
            : base(programStateEngine) 
        {
            _programStateEngine = Guard.ArgumentNotNull(programStateEngine, "programStateEngine");
            _streamingProgram = Guard.ArgumentNotNull(streamingProgram, "streamingProgram");

            // Throws InvalidOperationException unless the stack holds exactly one entry, so a
            // count of 0 or 2 fails. Each exit path below pops exactly one toggle program.
            EnsureExactlyOneProgramOnStack();
        }

        public sealed override IModifiableProgramInternal ActiveProgram
        {
            get { return _streamingProgram; }
        }

        public sealed override void OnFittingDataAvailable()
        {
            // The streaming program and the popped toggle program are both reset before the engine
            // moves to an unknown toggle state.
            ActiveProgram.ResetState();

            IProgramState nextToggleProgramState = new UnknownToggleProgramState(_programStateEngine);
            var toggleProgram = PopFromStack();

            // This is a reference comparison. When the popped toggle program is the same object
            // the new unknown state reports as active, it is skipped here, so the next ResetState
            // call resets it only once.
            if (toggleProgram != nextToggleProgramState.ActiveProgram)
            {
                toggleProgram.ResetState();
            }
            
            nextToggleProgramState.ActiveProgram.ResetState();

            MoveToState(nextToggleProgramState);
        }

        public sealed override void OnFittingDataUnavailable()
        {
            // Without fitting data, both programs are reset and the engine moves to the null
            // toggle program state.
            ActiveProgram.ResetState();
            PopFromStack().ResetState();
            
            MoveToState(new NullToggleProgramState(_programStateEngine));
        }

        public sealed override void OnNextToggleProgramActivated()
        {
            // Next-toggle requests have no effect while streaming; only a log entry is written.
            LogUnexpectedStateTransition(string.Empty, "OnNextToggleProgramActivated");
        }

        public sealed override void OnStreamingProgramDeactivated(IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, "streamingProgram");

            // Only the current streaming program can end this state. A deactivation for any other
            // program is logged, and the stack is left untouched.
            if (streamingProgram != ActiveProgram)
            {
                LogUnexpectedStateTransition(streamingProgram.ToString(), "OnStreamingProgramDeactivated");
                return;
            }

            var toggleProgram = PopFromStack();

            // The toggle program keeps its state here, unlike the fitting-data paths that reset
            // it. The engine then moves to the state CreateToggleProgramState builds for it.
            toggleProgram.KeepState();
            
            MoveToState(CreateToggleProgramState(toggleProgram));
        }

        public sealed override void OnStreamingProgramPaused(IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, "streamingProgram");

            if (streamingProgram != ActiveProgram)
            {
                LogUnexpectedStateTransition(streamingProgram.ToString(), "OnStreamingProgramPaused");
                return;
            }

            // The program is recorded as paused before the shared deactivation path pops the stack
            // and changes state.
            SetPausedProgram(streamingProgram);

            OnStreamingProgramDeactivated(streamingProgram);
        }

        public override string ToString()
        {
            // Shows the top of the program stack, or <null> when the stack is empty, as it is
            // after an exit path has popped it.
            return string.Format(CultureInfo.InvariantCulture, "{0} (stack: {1})", 
                base.ToString(), 
                _programStateEngine.ProgramStack.Count > 0 ? _programStateEngine.ProgramStack.Peek().ToString() : "<null>");
        }

        protected bool Equals(StreamingProgramStateBase other)
        {
            return Equals(_streamingProgram, other._streamingProgram);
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

            // Requires the same runtime type, so two different streaming state subclasses around
            // one program are not equal.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((StreamingProgramStateBase)obj);
        }

        public override int GetHashCode()
        {
            // The hash uses only the streaming program, matching what Equals compares.
            return _streamingProgram != null ? _streamingProgram.GetHashCode() : 0;
        }

        private void EnsureExactlyOneProgramOnStack()
        {
            if (_programStateEngine.ProgramStack.Count != 1)
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, 
                        "Expected a single toggle program on stack, found: '{0}'.", _programStateEngine.ProgramStack.Count));
            }
        }
    }
}
