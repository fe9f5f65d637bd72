/*
 * Exposes commands to activate, deactivate, pause and resume a streaming program, and keeps a
 * StreamingProgramSettings object in step with the provider's active, paused and available
 * programs. Three modifier managers supply the actions: activation modifiers of the active
 * program, pause modifiers of the active program, and pause modifiers of the paused program. Each
 * command acts on the fitting-side modifier of one of these managers. Every provider or manager
 * event runs UpdateSettings and then re-queries all four commands, since one change can affect
 * both the shown state and which commands are enabled. Execute methods log an analytics event
 * first and then start the modifier call without awaiting it.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Commands;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Allows the activation, pausing, and deactivation of a sound adjustment streaming program that is fed by a streamer.
    /// </summary>
    public sealed class StreamingProgramSelectionService : IStreamingProgramSelectionService
    {
        private readonly IStreamingProgramProvider _streamingProgramProvider;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        private readonly StreamingProgramSettings _settings;
        private readonly ICommand<IStreamingProgramDescriptor> _setActiveProgramCommand;
        private readonly ICommand _deactivateStreamingProgramCommand;
        private readonly ICommand _pauseStreamingProgramCommand;
        private readonly ICommand _resumeStreamingProgramCommand;
        /// <summary>
        /// This manager serves both the set-active and the deactivate commands.
        /// </summary>
        private readonly IProgramModifierManager<IStreamingProgramActivationModifier> _activeProgramActivationModifierManager;
        /// <summary>
        /// This manager serves only the pause command, on the program that is active now.
        /// </summary>
        private readonly IProgramModifierManager<IStreamingProgramPauseModifier> _activeProgramPauseModifierManager;
        /// <summary>
        /// This manager follows the paused program rather than the active one, so resume acts on
        /// the program that was paused.
        /// </summary>
        private readonly IProgramModifierManager<IStreamingProgramPauseModifier> _pausedProgramPauseModifierManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingProgramSelectionService"/> class.
        /// </summary>
        /// <param name="streamingProgramProvider">The streaming program provider.</param>
        /// <param name="modifierManagerFactory">The modifier manager factory</param>
        /// <param name="analyticsLogger">The analytics logger.</param>
        public StreamingProgramSelectionService(IStreamingProgramProvider streamingProgramProvider, IModifierManagerFactory modifierManagerFactory, IDefaultAnalyticsLogger analyticsLogger)
        {
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, nameof(analyticsLogger));

            _streamingProgramProvider = Guard.ArgumentNotNull(streamingProgramProvider, nameof(streamingProgramProvider));

            Guard.ArgumentNotNull(modifierManagerFactory, nameof(modifierManagerFactory));
            // Each manager is created once from the factory, and the factory itself is not kept.
            _activeProgramActivationModifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IStreamingProgramActivationModifier>();
            _activeProgramPauseModifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IStreamingProgramPauseModifier>();
            _pausedProgramPauseModifierManager = modifierManagerFactory.CreatePausedProgramModifierManager<IStreamingProgramPauseModifier>();

            // The settings are built over the provider's StreamingPrograms collection, and
            // RegisterForEvents also subscribes to that collection's CollectionChanged.
            _settings = new StreamingProgramSettings(_streamingProgramProvider.StreamingPrograms);

            // Only the set-active command uses its parameter, a descriptor; the other three ignore
            // theirs.
            _deactivateStreamingProgramCommand = new Command(DeactivateStreamingProgramCommandExecute, DeactivateStreamingProgramCommandCanExecute);
            _setActiveProgramCommand = new Command<IStreamingProgramDescriptor>(ActivateStreamingProgramCommandExecute, ActivateStreamingProgramCommandCanExecute);
            _pauseStreamingProgramCommand = new Command(PauseStreamingProgramCommandExecute, PauseStreamingProgramCommandCanExecute);
            _resumeStreamingProgramCommand = new Command(ResumeStreamingProgramCommandExecute, ResumeStreamingProgramCommandCanExecute);

            // Events are hooked before the first UpdateSettings, and that call fills the settings
            // with the provider's current state.
            RegisterForEvents();
            UpdateSettings();
        }

        /// <summary>
        /// Gets the settings object.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        public IStreamingProgramSettings Settings => _settings;

        /// <summary>
        /// Occurs when the settings were updated (and notification shall be sent).
        /// </summary>
        public event System.EventHandler SettingsUpdated;

        /// <summary>
        /// Gets the set active program command.
        /// </summary>
        /// <value>
        /// The set active program command.
        /// </value>
        public ICommand<IStreamingProgramDescriptor> SetActiveProgramCommand => _setActiveProgramCommand;

        /// <summary>
        /// Gets the deactivate streaming program command.
        /// </summary>
        /// <value>
        /// The deactivate streaming program command.
        /// </value>
        public ICommand DeactivateStreamingProgramCommand => _deactivateStreamingProgramCommand;

        /// <summary>
        /// Gets the pause streaming program command.
        /// </summary>
        /// <value>
        /// The pause streaming program command.
        /// </value>
        public ICommand PauseStreamingProgramCommand => _pauseStreamingProgramCommand;

        /// <summary>
        /// Gets the resume streaming program command.
        /// </summary>
        /// <value>
        /// The resume streaming program command.
        /// </value>
        public ICommand ResumeStreamingProgramCommand => _resumeStreamingProgramCommand;

        private void ActivateStreamingProgramCommandExecute(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            LogAnalyticEvent(AnalyticEventAction.StreamingProgramChangeActivate, streamingProgramDescriptor);
            // The Try call is started and not awaited; its outcome comes back through provider or
            // manager events, which then refresh the settings and commands.
            _activeProgramActivationModifierManager.FittingSideModifier.TryActivateStreamingProgramAsync(streamingProgramDescriptor);
        }

        private bool ActivateStreamingProgramCommandCanExecute(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            // A descriptor that is missing from AvailablePrograms disables the command even when
            // the activation modifier is available.
            return IsValidStreamingProgramDescriptor(streamingProgramDescriptor) && _activeProgramActivationModifierManager.FittingSideModifier.IsAvailable;
        }

        private void DeactivateStreamingProgramCommandExecute(object parameter)
        {
            // Deactivate takes no parameter, so the log label comes from the program that is
            // active now.
            LogAnalyticEvent(AnalyticEventAction.StreamingProgramChangeDeactivate, _streamingProgramProvider.ActiveStreamingProgram);
            _activeProgramActivationModifierManager.FittingSideModifier.TryDeactivateStreamingProgramAsync();
        }

        private bool DeactivateStreamingProgramCommandCanExecute(object parameter)
        {
            // This check looks only at modifier availability and not at whether a streaming
            // program is active.
            return _activeProgramActivationModifierManager.FittingSideModifier.IsAvailable;
        }

        private void PauseStreamingProgramCommandExecute(object parameter)
        {
            LogAnalyticEvent(AnalyticEventAction.StreamingProgramChangePause, _streamingProgramProvider.ActiveStreamingProgram);
            // The pause call goes to the active program's pause modifier and is not awaited.
            _activeProgramPauseModifierManager.FittingSideModifier.PauseStreamingProgramAsync();
        }

        private bool PauseStreamingProgramCommandCanExecute(object parameter)
        {
            // Pause and resume exclude each other through HasPausedStreamingProgram: while a
            // program is paused, pause stays disabled even if its modifier is available, and
            // resume depends on the paused-program modifier.
            return _activeProgramPauseModifierManager.FittingSideModifier.IsAvailable && !_streamingProgramProvider.HasPausedStreamingProgram;
        }

        private void ResumeStreamingProgramCommandExecute(object parameter)
        {
            // The label comes from the paused program, because that is the one being resumed.
            LogAnalyticEvent(AnalyticEventAction.StreamingProgramChangeResume, _streamingProgramProvider.PausedStreamingProgram);
            // Resume goes through the paused-program manager, not the active-program pause manager
            // used by pause.
            _pausedProgramPauseModifierManager.FittingSideModifier.ResumeStreamingProgramAsync();
        }

        private bool ResumeStreamingProgramCommandCanExecute(object parameter)
        {
            return _pausedProgramPauseModifierManager.FittingSideModifier.IsAvailable && _streamingProgramProvider.HasPausedStreamingProgram;
        }

        private bool IsValidStreamingProgramDescriptor(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            // The cast reaches AvailablePrograms, and the LINQ Contains call compares descriptors
            // by their default equality.
            return ((IProgramSettings<IStreamingProgramDescriptor>)Settings).AvailablePrograms.Contains(streamingProgramDescriptor);
        }

        private void UpdateSettings()
        {
            // Validity is always passed as true here, and the other values come straight from the
            // provider.
            var isUpdated = _settings.Update(
                true,
                _streamingProgramProvider.ActiveStreamingProgram,
                _streamingProgramProvider.HasActiveStreamingProgram,
                _streamingProgramProvider.HasPausedStreamingProgram);

            // Update reports whether anything changed, so events that leave these values equal
            // send no notification.
            if (isUpdated)
            {
                SettingsUpdated.Notify(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// All four commands are refreshed together because their checks read shared modifier and
        /// provider state.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            ((IRaiseCanExecuteChanged)_setActiveProgramCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)_deactivateStreamingProgramCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)_pauseStreamingProgramCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)_resumeStreamingProgramCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Every handler takes the same two steps in this order: the settings are updated first,
        /// then all commands are queried again.
        /// </summary>
        private void OnActiveStreamingProgramChanged(object sender, EventArgs<IStreamingProgram> e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Added or removed programs change what AvailablePrograms holds, which the set-active
        /// check depends on.
        /// </summary>
        private void OnStreamingProgramsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnModifiersChanged(object sender, System.EventArgs e)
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
            _streamingProgramProvider.ActiveStreamingProgramChanged += OnActiveStreamingProgramChanged;
            ((INotifyCollectionChanged)_streamingProgramProvider.StreamingPrograms).CollectionChanged += OnStreamingProgramsCollectionChanged;

            // All three managers share the same handlers, so an event from any of them refreshes
            // everything.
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
            // The label is built from the descriptor through FromStreamingProgram, and no extra
            // event data is sent.
            _analyticsLogger.LogEvent(
                AnalyticEventCategory.UserAdjustment,
                action,
                AnalyticEventLabel.FromStreamingProgram(streamingProgramDescriptor),
                null);
        }
    }
}
