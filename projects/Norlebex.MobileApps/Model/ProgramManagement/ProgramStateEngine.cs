/*
 * Tracks which toggle or streaming program is active and routes change events from the toggle and
 * streaming managers into the current IProgramState object, which decides how to react. Every
 * handler here forwards to ActiveProgramState, and assigning that property logs the change and
 * raises the active-program notifications. The state objects are given this engine when created.
 * Separately, the engine keeps one paused streaming program, found by scanning the streaming
 * manager's programs. The constructor sets the initial state and paused program before subscribing
 * to any events, so handlers always find a non-null state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Analytics;
using Norlebex.MobileApps.Model.ProgramManagement.States;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.Model.Streaming;

namespace Norlebex.MobileApps.Model.ProgramManagement
{
    /// <summary>
    /// One instance serves as the active, toggle and streaming program provider and the state
    /// engine at once, so all of them read the same active state.
    /// </summary>
    public sealed class ProgramStateEngine : IActiveProgramProvider, IToggleProgramProvider, IStreamingProgramProvider, IProgramStateEngine
    {
        private readonly IToggleProgramManager _toggleProgramManager;
        private readonly IStreamingProgramManager _streamingProgramManager;
        private readonly IActiveProgramStateManager _activeProgramStateManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        /// <summary>
        /// Only exposed through ProgramStack; nothing in this class pushes or pops it, so its
        /// contents depend entirely on callers.
        /// </summary>
        private readonly Stack<IToggleProgram> _programStack = new Stack<IToggleProgram>();
        /// <summary>
        /// Never null once the constructor finishes; the ActiveProgramState setter calls Equals on
        /// it, so it must be assigned directly before that setter is first used.
        /// </summary>
        private IProgramState _activeProgramState;
        /// <summary>
        /// Null only during construction; UpdatePausedProgram then stores either a paused program
        /// or the streaming null-object instance.
        /// </summary>
        private IStreamingProgram _pausedProgram;

        public ProgramStateEngine(
            IToggleProgramManager toggleProgramManager,
            IStreamingProgramManager streamingProgramManager,
            IActiveProgramStateManager activeProgramStateManager,
            IDefaultAnalyticsLogger analyticsLogger)
        {
            _toggleProgramManager = Guard.ArgumentNotNull(toggleProgramManager, "toggleProgramManager");
            _streamingProgramManager = Guard.ArgumentNotNull(streamingProgramManager, "streamingProgramManager");
            _activeProgramStateManager = Guard.ArgumentNotNull(activeProgramStateManager, "activeProgramStateManager");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            // Runs last because it reads both managers and subscribes handlers that depend on
            // every field already being assigned.
            InitializeState();
        }

        public IModifiableProgram ActiveProgram
        {
            get { return ActiveProgramState.ActiveProgram; }
        }

        public event EventHandler<EventArgs<IModifiableProgram>> ActiveProgramChanged;

        public IReadOnlyObservableCollection<IToggleProgram> TogglePrograms
        {
            get { return _toggleProgramManager.AvailablePrograms; }
        }

        public IToggleProgram ActiveToggleProgram
        {
            // Falls back to the null-object instead of null, so while a streaming program is
            // active this returns NullToggleProgram.
            get { return (ActiveProgram as IToggleProgram) ?? NullToggleProgram; }
        }

        public bool HasActiveToggleProgram
        {
            // The null toggle instance is itself an IToggleProgram, so the type test alone would
            // report true while nothing is really active.
            get { return ActiveProgram is IToggleProgram && !(IsNullInstance(ActiveProgram)); }
        }

        public event EventHandler<EventArgs<IToggleProgram>> ActiveToggleProgramChanged;

        public IReadOnlyObservableCollection<IStreamingProgram> StreamingPrograms
        {
            get { return _streamingProgramManager.AvailablePrograms; }
        }

        public IStreamingProgram ActiveStreamingProgram
        {
            get { return (ActiveProgram as IStreamingProgram) ?? NullStreamingProgram; }
        }

        public bool HasActiveStreamingProgram
        {
            get { return ActiveProgram is IStreamingProgram && !(IsNullInstance(ActiveProgram)); }
        }

        public IStreamingProgram PausedStreamingProgram
        {
            get { return _pausedProgram; }
            // Same reference is a no-op with no event; otherwise the old program is unpaused
            // before the new one is paused, and subscribers are notified last.
            set
            {
                if (value == _pausedProgram)
                {
                    return;
                }

                // On the first assignment from UpdatePausedProgram there is no previous program to
                // unpause.
                if (_pausedProgram != null)
                {
                    _pausedProgram.SetUnpaused();
                }
                _pausedProgram = value;
                _pausedProgram.SetPaused();
                PausedStreamingProgramChanged.Notify(this, new EventArgs<IStreamingProgram>(value));
            }
        }

        public bool HasPausedStreamingProgram
        {
            // Works because the paused field holds NullStreamingProgram rather than null whenever
            // nothing is paused.
            get { return !IsNullInstance(PausedStreamingProgram); }
        }

        public event EventHandler<EventArgs<IStreamingProgram>> ActiveStreamingProgramChanged;
        public event EventHandler<EventArgs<IStreamingProgram>> PausedStreamingProgramChanged;

        public IToggleProgram UnknownToggleProgram
        {
            get { return _toggleProgramManager.UnknownToggleProgram; }
        }

        public IToggleProgram NullToggleProgram
        {
            get { return _toggleProgramManager.NullProgramInstance; }
        }

        public IStreamingProgram NullStreamingProgram
        {
            get { return _streamingProgramManager.NullProgramInstance; }
        }

        public Stack<IToggleProgram> ProgramStack
        {
            get { return _programStack; }
        }

        /// <summary>
        /// Returns the program after the source in AvailablePrograms, wrapping to the start; a
        /// source not in the list, or an empty list, gives NullToggleProgram.
        /// </summary>
        public IToggleProgram GetNextToggleProgram(IToggleProgram sourceToggleProgram)
        {
            var programAndIndexArray =
                _toggleProgramManager.AvailablePrograms.Select((t, i) => new {Index = i, ToggleProgram = t}).ToArray();
            // Matching is by reference, so an equal but different instance counts as not found.
            var currentProgram = programAndIndexArray.FirstOrDefault(p => p.ToggleProgram == sourceToggleProgram);
            if (currentProgram == null)
            {
                return NullToggleProgram;
            }
            // Example: with three programs and the source at index 2, (2 + 1) % 3 = 0, so the
            // first program is returned. The length is at least one here, so the modulo never
            // divides by zero.
            var nextIndex = (currentProgram.Index + 1)%(programAndIndexArray.Length);
            // The computed index is always within range of a distinct index, so Single finds
            // exactly one element.
            return programAndIndexArray.Where(p => p.Index == nextIndex).Select(p => p.ToggleProgram).Single();
        }

        public IDefaultAnalyticsLogger AnalyticsLogger
        {
            get { return _analyticsLogger; }
        }

        public IProgramState ActiveProgramState
        {
            get { return _activeProgramState; }
            // Uses the state's Equals, so an equal state causes no log and no notifications.
            set
            {
                if (_activeProgramState.Equals(value))
                {
                    return;
                }

                LogService.Log(this, LogSeverity.Info, "Program Manager: state change from '{0}' to '{1}'", _activeProgramState.ToString(), value);
                // Assigned before notifying because NotifyActiveProgramChanged reads the new
                // state's ActiveProgram.
                _activeProgramState = value;
                NotifyActiveProgramChanged();
            }
        }

        private void InitializeState()
        {
            // The initial state is the null toggle state when the toggle manager has no program
            // data, and the unknown toggle state otherwise.
            SetInitialProgramState();
            UpdatePausedProgram();
            RegisterEvents();
        }

        private void SetInitialProgramState()
        {
            if (!_toggleProgramManager.HasProgramData)
            {
                _activeProgramState = new NullToggleProgramState(this);
            }
            else
            {
                _activeProgramState = new UnknownToggleProgramState(this);
            }
        }

        private void RegisterEvents()
        {
            RegisterToggleProgramManagerEvents();
            RegisterStreamingProgramManagerEvents();
            // Covers only programs present at construction; programs added later are subscribed in
            // OnStreamingProgramAdded.
            RegisterStreamingProgramEvents();
        }

        private void RegisterToggleProgramManagerEvents()
        {
            _toggleProgramManager.HasProgramDataChanged += OnHasProgramDataChanged;
            _toggleProgramManager.ToggleProgramChanged += OnToggleProgramChanged;
            _toggleProgramManager.ToggleProgramMovedToNext += OnToggleProgramMovedToNext;
        }

        private void RegisterStreamingProgramManagerEvents()
        {
            _streamingProgramManager.StreamingProgramAdded += OnStreamingProgramAdded;
            _streamingProgramManager.StreamingProgramRemoved += OnStreamingProgramRemoved;
            _streamingProgramManager.StreamingProgramPaused += OnStreamingProgramPaused;
            _streamingProgramManager.StreamingProgramResumed += OnStreamingProgramResumed;
            _streamingProgramManager.StreamingProgramActivated += OnStreamingProgramActivated;
            _streamingProgramManager.StreamingProgramDeactivated += OnStreamProgramDeactivated;
        }

        private void RegisterStreamingProgramEvents()
        {
            foreach (var program in _streamingProgramManager.AvailablePrograms)
            {
                program.PropertyChanged += OnStreamingProgramPropertyChanged;
            }
        }

        private void UpdatePausedProgram()
        {
            // If several programs report IsPaused, the first in collection order becomes the
            // paused program.
            var pausedProgram = _streamingProgramManager.AvailablePrograms.FirstOrDefault(p => p.IsPaused);

            if (pausedProgram != null)
            {
                PausedStreamingProgram = pausedProgram;
            }
            else
            {
                PausedStreamingProgram = NullStreamingProgram;
            }
        }

        private void ProcessUpdatedStreamState(IStreamingProgram updatedStreamingProgram)
        {
            // Activation is always forwarded, but deactivation only when the changed program is
            // the current active one; other programs going inactive are ignored.
            if (updatedStreamingProgram.StreamState == StreamState.Activated)
            {
                ActiveProgramState.OnStreamingProgramActivated(updatedStreamingProgram);
            }
            else if (ActiveProgramState.ActiveProgram == updatedStreamingProgram)
            {
                ActiveProgramState.OnStreamingProgramDeactivated(updatedStreamingProgram);
            }
        }

        private bool IsNullInstance(IModifiableProgram program)
        {
            // Compares references with both null-object instances, so either kind counts as no
            // program.
            return program == NullToggleProgram || program == NullStreamingProgram;
        }

        private void NotifyActiveProgramChanged()
        {
            // The state manager is told first, then the streaming, toggle and general events fire
            // in that order. The typed events carry the null-object for whichever kind is not
            // active.
            _activeProgramStateManager.OnActiveProgramChanged(_activeProgramState.ActiveProgram);
            ActiveStreamingProgramChanged.Notify(this, new EventArgs<IStreamingProgram>(ActiveStreamingProgram));
            ActiveToggleProgramChanged.Notify(this, new EventArgs<IToggleProgram>(ActiveToggleProgram));
            ActiveProgramChanged.Notify(this, new EventArgs<IModifiableProgram>(_activeProgramState.ActiveProgram));
        }

        private void OnHasProgramDataChanged(object sender, System.EventArgs e)
        {
            // Reads the manager's current flag rather than the event args, which carry no data.
            if (_toggleProgramManager.HasProgramData)
            {
                ActiveProgramState.OnFittingDataAvailable();
            }
            else
            {
                ActiveProgramState.OnFittingDataUnavailable();
            }
        }

        private void OnToggleProgramChanged(object sender, EventArgs<IToggleProgram> e)
        {
            ActiveProgramState.OnToggleProgramChanged(e.Data);
        }

        private void OnToggleProgramMovedToNext(object sender, System.EventArgs e)
        {
            ActiveProgramState.OnNextToggleProgramActivated();
        }

        private void OnStreamingProgramAdded(object sender, EventArgs<IStreamingProgram> e)
        {
            // Subscribing before the state check means later StreamState changes of the new
            // program reach ProcessUpdatedStreamState. The paused program is rescanned because the
            // new program may already be paused.
            e.Data.PropertyChanged += OnStreamingProgramPropertyChanged;
            UpdatePausedProgram();

            if (e.Data.StreamState == StreamState.Activated)
            {
                ActiveProgramState.OnStreamingProgramActivated(e.Data);
            }
        }

        private void OnStreamingProgramRemoved(object sender, EventArgs<IStreamingProgram> e)
        {
            // Unsubscribing keeps a removed program's later property changes from affecting the
            // state; the paused program is rescanned in case it was the removed one.
            e.Data.PropertyChanged -= OnStreamingProgramPropertyChanged;
            UpdatePausedProgram();
            // Only the active program's removal counts as a deactivation.
            if (e.Data == ActiveProgramState.ActiveProgram)
                ActiveProgramState.OnStreamingProgramDeactivated(e.Data);
        }

        private void OnStreamingProgramPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var updatedStreamingProgram = (IStreamingProgram) sender;
            // Every other property change on a streaming program is ignored.
            if (e.PropertyName == "StreamState")
            {
                ProcessUpdatedStreamState(updatedStreamingProgram);
            }
        }

        private void OnStreamingProgramPaused(object sender, EventArgs<IStreamingProgram> e)
        {
            // A pause for the program already held as paused is logged and dropped. This handler
            // never sets PausedStreamingProgram itself.
            if (e.Data == PausedStreamingProgram)
            {
                LogService.Log(this, LogSeverity.Warning, "Unexpected or redundant program paused event for '{0}': program is already paused.", e.Data);
            }
            else
            {
                ActiveProgramState.OnStreamingProgramPaused(e.Data);
            }
        }

        private void OnStreamingProgramResumed(object sender, EventArgs<IStreamingProgram> e)
        {
            // Only the program currently held as paused may resume; any other is logged and
            // dropped.
            if (e.Data != PausedStreamingProgram)
            {
                LogService.Log(this, LogSeverity.Warning, "Unexpected or redundant program resumed event for '{0}': program is not paused.", e.Data);
            }
            else
            {
                ActiveProgramState.OnStreamingProgramResumed(e.Data);
            }
        }

        private void OnStreamProgramDeactivated(object sender, System.EventArgs e)
        {
            // The deactivation event carries no program, so the currently active streaming program
            // is passed to the state instead; with none active only a warning is logged.
            if (!(HasActiveStreamingProgram))
            {
                LogService.Log(this, LogSeverity.Warning, "Unexpected or redundant streaming program deactivation event: active program '{0}' is not a streaming program", ActiveProgram);
            }
            else
            {
                ActiveProgramState.OnStreamingProgramDeactivated(ActiveStreamingProgram);
            }
        }

        private void OnStreamingProgramActivated(object sender, EventArgs<IStreamingProgram> e)
        {
            // Activating the program that is already active only logs a warning; the state is not
            // called.
            if (e.Data == ActiveProgram)
            {
                LogService.Log(this, LogSeverity.Warning, "Unexpected or redundant streaming program activate event: active program '{0}' is already the active program", ActiveProgram);
            }
            else
            {
                ActiveProgramState.OnStreamingProgramActivated(e.Data);
            }
        }
    }
}
