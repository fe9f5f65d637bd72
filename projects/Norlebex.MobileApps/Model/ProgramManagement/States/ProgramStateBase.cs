/*
 * Holds the shared machinery for the program states that the engine switches between. Each
 * concrete state supplies its active program and handles the eight events. Every transition goes
 * through MoveToState, which records how long the outgoing state lasted, swaps the active flags of
 * the two programs and installs the new state on the engine. Helpers read and write data kept on
 * the engine: the program stack, which saves a toggle program while streaming, and the paused
 * streaming program. Factory helpers pick the concrete state class for a given streaming or toggle
 * program.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Analytics;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.Model.Streaming;

namespace Norlebex.MobileApps.Model.ProgramManagement.States
{
    public abstract class ProgramStateBase : IProgramState
    {
        private readonly IProgramStateEngine _programStateEngine;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        /// <summary>
        /// Started in the constructor, so a state's logged duration runs from its construction
        /// until it is left, not from when the engine installs it.
        /// </summary>
        private readonly Stopwatch _stopWatch = new Stopwatch();

        public abstract IModifiableProgramInternal ActiveProgram { get; }

        protected ProgramStateBase(IProgramStateEngine programStateEngine)
        {
            _programStateEngine = Guard.ArgumentNotNull(programStateEngine, nameof(programStateEngine));
            _analyticsLogger = _programStateEngine.AnalyticsLogger;

            _stopWatch.Start();
        }

        protected void MoveToState(IProgramState state)
        {
            // A move to an equal state does nothing: no timing is logged, no active flags change,
            // and the current state's stopwatch keeps running. The concrete Equals overrides
            // decide what counts as equal; for example, any two unknown states are equal.
            if (state.Equals(this))
            {
                return;
            }

            _stopWatch.Stop();
            LogTiming(_stopWatch.ElapsedMilliseconds);

            // The order is fixed: the old program is set inactive, then the new one is set active,
            // and only after that does the engine see the new state.
            ActiveProgram.SetInactive();
            state.ActiveProgram.SetActive();
            _programStateEngine.ActiveProgramState = state;
        }

        protected void PushOntoStack(Toggle.IToggleProgram toggleProgram)
        {
            Guard.ArgumentNotNull(toggleProgram, nameof(toggleProgram));
            _programStateEngine.ProgramStack.Push(toggleProgram);
        }

        protected Toggle.IToggleProgram PopFromStack()
        {
            return _programStateEngine.ProgramStack.Pop();
        }

        protected void LogUnexpectedStateTransition(string message = "", [CallerMemberName] string callerName = "")
        {
            // A blank or whitespace message is left as it is, so the log line carries an empty
            // detail slot. A message such as abc becomes (details: 'abc').
            if (!string.IsNullOrWhiteSpace(message))
            {
                message = String.Format(CultureInfo.InvariantCulture, "(details: '{0}')", message);
            }

            LogService.Log(this, LogSeverity.Warning, "Detected an unexpected or redundant state transition: state: '{0}' transition: '{1} {2}'", GetType().Name, callerName, message);
        }

        protected IProgramState CreateStreamingProgramState(Streaming.IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, nameof(streamingProgram));

            // Hands-free profile streams get the phone variant of the streaming state. Every other
            // stream type gets the general one.
            if (streamingProgram.StreamType == StreamType.HandsFreeProfile)
            {
                return new StreamingPhoneProgramState(_programStateEngine, streamingProgram);
            }

            return new StreamingProgramState(_programStateEngine, streamingProgram);
        }

        protected IProgramState CreateToggleProgramState(Model.ProgramManagement.Toggle.IToggleProgram toggleProgram)
        {
            Guard.ArgumentNotNull(toggleProgram, nameof(toggleProgram));

            // A reference comparison against the engine's shared unknown program selects the
            // unknown state, which reads that program from the engine instead of holding its own.
            if (toggleProgram == _programStateEngine.UnknownToggleProgram)
            {
                return new UnknownToggleProgramState(_programStateEngine);
            }

            return new KnownToggleProgramState(_programStateEngine, toggleProgram);
        }

        protected void SetPausedProgram(Streaming.IStreamingProgram streamingProgram)
        {
            Guard.ArgumentNotNull(streamingProgram, nameof(streamingProgram));

            _programStateEngine.PausedStreamingProgram = streamingProgram;
        }

        protected void ClearPausedProgram()
        {
            // Clearing stores the engine's null streaming sentinel, not null.
            _programStateEngine.PausedStreamingProgram = _programStateEngine.NullStreamingProgram;
        }

        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "[ActiveProgramState: {0}, Program: {1}", GetType().Name, ActiveProgram);
        }

        public abstract void OnFittingDataAvailable();

        public abstract void OnFittingDataUnavailable();

        public abstract void OnToggleProgramChanged(Toggle.IToggleProgram toggleProgram);

        public abstract void OnNextToggleProgramActivated();

        public abstract void OnStreamingProgramActivated(Streaming.IStreamingProgram streamingProgram);

        public abstract void OnStreamingProgramDeactivated(Streaming.IStreamingProgram streamingProgram);

        public abstract void OnStreamingProgramPaused(Streaming.IStreamingProgram streamingProgram);

        public abstract void OnStreamingProgramResumed(Streaming.IStreamingProgram streamingProgram);

        private void LogTiming(long duration)
        {
            // A program that implements both descriptor interfaces is logged twice, once for each
            // kind. A program that implements neither logs nothing.
            var toggleProgram = ActiveProgram as IToggleProgramDescriptor;
            if (toggleProgram != null)
            {
                _analyticsLogger.LogTiming(AnalyticEventCategory.Timing, AnalyticEventAction.ProgramDuration, AnalyticEventLabel.FromToggleProgram(toggleProgram), duration);
            }

            var streamingProgram = ActiveProgram as IStreamingProgramDescriptor;
            if (streamingProgram != null)
            {
                _analyticsLogger.LogTiming(AnalyticEventCategory.Timing, AnalyticEventAction.ProgramDuration, AnalyticEventLabel.FromStreamingProgram(streamingProgram), duration);
            }
        }
    }
}
