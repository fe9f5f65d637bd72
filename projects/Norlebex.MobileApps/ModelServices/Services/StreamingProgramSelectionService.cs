/*
 * Offers four commands that activate, deactivate, pause and resume a streaming program, and keeps
 * a StreamingProgramSettings object describing the active and paused state. The constructor
 * creates three modifier managers: activation and pause managers for the active program, and a
 * pause manager for the paused program. Each command acts on the FittingSideModifier of one of
 * these managers. Every change event from the program provider or the managers runs UpdateSettings
 * and then RaiseCanExecuteChanged. Pause and resume are mutually exclusive through
 * HasPausedStreamingProgram, and activation accepts only descriptors listed in AvailablePrograms.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.Core.Commands;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// See <see cref="IStreamingProgramSelectionService" />.
    /// </summary>
    public sealed class StreamingProgramSelectionService : IStreamingProgramSelectionService
    {
        private readonly IStreamingProgramProvider _streamingProgramProvider;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        /// <summary>
        /// Built from the provider's StreamingPrograms collection. Each Update refreshes the active
        /// and paused state held in it.
        /// </summary>
        private readonly StreamingProgramSettings _settings;
        private readonly ICommand<IStreamingProgramDescriptor> _setActiveProgramCommand;
        private readonly ICommand _deactivateStreamingProgramCommand;
        private readonly ICommand _pauseStreamingProgramCommand;
        private readonly ICommand _resumeStreamingProgramCommand;
        /// <summary>
        /// The activation and pause managers here follow the active program, while the third
        /// manager follows the paused program, which is the one resume acts on.
        /// </summary>
        private readonly IProgramModifierManager<IStreamingProgramActivationModifier> _activeProgramActivationModifierManager;
        private readonly IProgramModifierManager<IStreamingProgramPauseModifier> _activeProgramPauseModifierManager;
        private readonly IProgramModifierManager<IStreamingProgramPauseModifier> _pausedProgramPauseModifierManager;


        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingProgramSelectionService"/> class.
        /// </summary>
        /// <param name="streamingProgramProvider">The provider for streaming programs.</param>
        /// <param name="modifierManagerFactory">The factory provider instances of modifier managers.</param>
        /// <param name="analyticsLogger">The analytics logger sending events to the web service.</param>
        public StreamingProgramSelectionService(IStreamingProgramProvider streamingProgramProvider, IModifierManagerFactory modifierManagerFactory, IDefaultAnalyticsLogger analyticsLogger)
        {
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
            _streamingProgramProvider = Guard.ArgumentNotNull(streamingProgramProvider, "streamingProgramProvider");
            // The factory is only checked, not stored; it is used only to create the three
            // managers below.
            Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");

            _activeProgramActivationModifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IStreamingProgramActivationModifier>();
            _activeProgramPauseModifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IStreamingProgramPauseModifier>();
            _pausedProgramPauseModifierManager = modifierManagerFactory.CreatePausedProgramModifierManager<IStreamingProgramPauseModifier>();

            // Settings and commands are created before RegisterForEvents. Every handler uses
            // _settings and the command fields, so those must already exist when events arrive.
            _settings = new StreamingProgramSettings(_streamingProgramProvider.StreamingPrograms);
            _deactivateStreamingProgramCommand = new Command(DeactivateStreamingProgramCommandExecute, DeactivateStreamingProgramCommandCanExecute);
            _setActiveProgramCommand = new Command<IStreamingProgramDescriptor>(ActivateStreamingProgramCommandExecute, ActivateStreamingProgramCommandCanExecute);
            _pauseStreamingProgramCommand = new Command(PauseStreamingProgramCommandExecute, PauseStreamingProgramCommandCanExecute);
            _resumeStreamingProgramCommand = new Command(ResumeStreamingProgramCommandExecute, ResumeStreamingProgramCommandCanExecute);

            // Events are wired before the initial UpdateSettings, which fills in the active and
            // paused state that the provider reports at construction.
            RegisterForEvents();
            UpdateSettings();
        }

        /// <see cref="ISettingsService{TSettings}.Settings" />
        public IStreamingProgramSettings Settings
        {
            get { return _settings; }
        }

        /// <see cref="ISettingsService{TSettings}.SettingsUpdated" />
        public event EventHandler SettingsUpdated;

        /// <see cref="IProgramSelectionService{TDescriptor, TSettings}.SetActiveProgramCommand" />
        public ICommand<IStreamingProgramDescriptor> SetActiveProgramCommand
        {
            get { return _setActiveProgramCommand; }
        }

        /// <see cref="IStreamingProgramSelectionService.DeactivateStreamingProgramCommand" />
        public ICommand DeactivateStreamingProgramCommand
        {
            get { return _deactivateStreamingProgramCommand; }
        }

        /// <see cref="IStreamingProgramSelectionService.PauseStreamingProgramCommand" />
        public ICommand PauseStreamingProgramCommand
        {
            get { return _pauseStreamingProgramCommand; }
        }

        /// <see cref="IStreamingProgramSelectionService.ResumeStreamingProgramCommand" />
        public ICommand ResumeStreamingProgramCommand
        {
            get { return _resumeStreamingProgramCommand; }
        }

        private void ActivateStreamingProgramCommandExecute(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            LogAnalyticEvent(AnalyticEventAction.StreamingProgramChangeActivate, streamingProgramDescriptor);
            // The outcome of the Try call is discarded. Settings and command states change only
            // when the provider or a manager later raises an event.
            _activeProgramActivationModifierManager.FittingSideModifier.TryActivateStreamingProgramAsync(streamingProgramDescriptor);
        }

        private bool ActivateStreamingProgramCommandCanExecute(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            // A descriptor absent from AvailablePrograms disables the command even when the
            // modifier is available. Because && short-circuits, the modifier is not queried for
            // such a descriptor.
            return IsValidStreamingProgramDescriptor(streamingProgramDescriptor) && _activeProgramActivationModifierManager.FittingSideModifier.IsAvailable;
        }

        private void DeactivateStreamingProgramCommandExecute(object parameter)
        {
            // Logged with the currently active program, which is the one being deactivated.
            LogAnalyticEvent(AnalyticEventAction.StreamingProgramChangeDeactivate, _streamingProgramProvider.ActiveStreamingProgram);
            _activeProgramActivationModifierManager.FittingSideModifier.TryDeactivateStreamingProgramAsync();
        }

        private bool DeactivateStreamingProgramCommandCanExecute(object parameter)
        {
            return _activeProgramActivationModifierManager.FittingSideModifier.IsAvailable;
        }

        private void PauseStreamingProgramCommandExecute(object parameter)
        {
            LogAnalyticEvent(AnalyticEventAction.StreamingProgramChangePause, _streamingProgramProvider.ActiveStreamingProgram);
            // The call is not awaited, so Execute returns before the device has paused anything.
            _activeProgramPauseModifierManager.FittingSideModifier.PauseStreamingProgramAsync();
        }

        private bool PauseStreamingProgramCommandCanExecute(object parameter)
        {
            // Pause is offered only while nothing is paused. For example, an available modifier
            // together with an existing paused program gives false.
            return _activeProgramPauseModifierManager.FittingSideModifier.IsAvailable && (!_streamingProgramProvider.HasPausedStreamingProgram);
        }

        private void ResumeStreamingProgramCommandExecute(object parameter)
        {
            // Logged with the paused program, since resume acts on that program rather than on the
            // active one.
            LogAnalyticEvent(AnalyticEventAction.StreamingProgramChangeResume, _streamingProgramProvider.PausedStreamingProgram);
            // Uses the manager that follows the paused program, not the active-program pause
            // manager used by PauseStreamingProgramCommandExecute.
            _pausedProgramPauseModifierManager.FittingSideModifier.ResumeStreamingProgramAsync();
        }

        private bool ResumeStreamingProgramCommandCanExecute(object parameter)
        {
            // This is the reverse of the pause condition on HasPausedStreamingProgram, so with
            // available modifiers exactly one of pause and resume is enabled.
            return _pausedProgramPauseModifierManager.FittingSideModifier.IsAvailable && (_streamingProgramProvider.HasPausedStreamingProgram);
        }

        private bool IsValidStreamingProgramDescriptor(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            // Validity is plain membership in the settings' AvailablePrograms, tested with LINQ
            // Contains.
            return Settings.AvailablePrograms.Contains(streamingProgramDescriptor);
        }

        private void UpdateSettings()
        {
            // The first argument always marks these settings valid; the other three values come
            // straight from the provider. SettingsUpdated is raised only if Update reports a
            // change.
            if (_settings.Update(true,
                _streamingProgramProvider.ActiveStreamingProgram,
                _streamingProgramProvider.HasActiveStreamingProgram,
                _streamingProgramProvider.HasPausedStreamingProgram))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// All four commands are re-queried together, because any subscribed event can change
        /// availability or paused state that any of them reads. The casts rely on the Command
        /// instances from the constructor implementing IRaiseCanExecuteChanged.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            ((IRaiseCanExecuteChanged)_setActiveProgramCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)_deactivateStreamingProgramCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)_pauseStreamingProgramCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)_resumeStreamingProgramCommand).RaiseCanExecuteChanged();
        }

        private void OnActiveStreamingProgramChanged(object sender, EventArgs<Model.ProgramManagement.Streaming.IStreamingProgram> e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A change to the program list changes which descriptors pass
        /// IsValidStreamingProgramDescriptor, so the activate command must be re-queried.
        /// </summary>
        private void OnStreamingProgramsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnModifiersChanged(object sender, EventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnModifierIsAvailableChanged(object sender, ActionSideEventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnModifierUpdated(object sender, ActionSideEventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void RegisterForEvents()
        {
            // The cast below requires StreamingPrograms to implement INotifyCollectionChanged;
            // otherwise it throws InvalidCastException during construction.
            _streamingProgramProvider.ActiveStreamingProgramChanged += OnActiveStreamingProgramChanged;
            ((INotifyCollectionChanged)_streamingProgramProvider.StreamingPrograms).CollectionChanged += OnStreamingProgramsCollectionChanged;

            // All three managers share the same three handlers. The handlers ignore the sender and
            // the side, so an event from any manager refreshes all settings and commands.
            _activeProgramActivationModifierManager.ModifiersChanged += OnModifiersChanged;
            _activeProgramActivationModifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            _activeProgramActivationModifierManager.ModifierUpdated += OnModifierUpdated;

            _activeProgramPauseModifierManager.ModifiersChanged += OnModifiersChanged;
            _activeProgramPauseModifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            _activeProgramPauseModifierManager.ModifierUpdated += OnModifierUpdated;

            _pausedProgramPauseModifierManager.ModifiersChanged += OnModifiersChanged;
            _pausedProgramPauseModifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            _pausedProgramPauseModifierManager.ModifierUpdated += OnModifierUpdated;
        }

        private void LogAnalyticEvent(AnalyticEventAction action, IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            // No dimensions are passed. The label comes from
            // AnalyticEventLabel.FromStreamingProgram applied to the given descriptor.
            _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment, action, AnalyticEventLabel.FromStreamingProgram(streamingProgramDescriptor), null);
        }
    }
}
