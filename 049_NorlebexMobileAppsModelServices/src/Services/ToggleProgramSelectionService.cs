/*
 * Drives selection of toggle programs through four commands: set a chosen program, move to the
 * next one, return to the startup program, and declare which program is active. Each command is
 * backed by the fitting-side modifier of its own active-program modifier manager. A
 * ToggleProgramSettings snapshot mirrors the provider's active program and program list, and
 * UpdateSettings refreshes it, raising SettingsUpdated only when something differed. Provider
 * events and the three events of every manager all lead to handlers that refresh the snapshot and
 * then re-query all four commands. The set, move and startup commands log an analytics event
 * before calling their modifier; declaring does not.
 */
namespace Norlebex.MobileApps.ModelServices.Services
{
    using Core;
    using Core.Audiological.Shared.Common;
    using Core.Common.Events;
    using Core.Presentation.Commands;
    using Internal.ModifierManagers;
    using Internal.ModifierManagers.Program;
    using Model.Common.Modifiers;
    using Model.ProgramManagement;
    using Model.ProgramManagement.Modifiers;
    using Model.ProgramManagement.Toggle;
    using ModelServices.Analytics;
    using System;
    using System.Collections.Specialized;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    [ExcludeFromCodeCoverage]
    public sealed class ToggleProgramSelectionService : IToggleProgramSelectionService
    {
        private readonly IToggleProgramProvider _toggleProgramProvider;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        private readonly ToggleProgramSettings _settings;
        private readonly ICommand<IToggleProgramDescriptor> _setActiveProgramCommand;
        private readonly ICommand _setActiveToggleProgramToStartupCommand;
        private readonly ICommand _moveToNextToggleProgramCommand;
        private readonly ICommand<IToggleProgramDescriptor> _declareActiveToggleProgramCommand;

        /// <summary>
        /// One manager per kind of modifier: each command consults only its own manager, while
        /// every manager's events refresh all four commands.
        /// </summary>
        private readonly IProgramModifierManager<IAbsoluteToggleProgramActivationModifier> _absoluteToggleProgramActivationModifierManager;
        private readonly IProgramModifierManager<IDeclareActiveToggleProgramModifier> _declareActiveToggleProgramModifierManager;
        private readonly IProgramModifierManager<IRelativeToggleProgramActivationModifier> _relativeToggleProgramActivationModifierManager;
        private readonly IProgramModifierManager<IStartupToggleProgramActivationModifier> _startupToggleProgramActivationModifierManager;

        public ToggleProgramSelectionService(IToggleProgramProvider toggleProgramProvider, IModifierManagerFactory modifierManagerFactory, IDefaultAnalyticsLogger analyticsLogger)
        {
            _toggleProgramProvider = Guard.ArgumentNotNull(toggleProgramProvider, "toggleProgramProvider");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
            Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");

            _absoluteToggleProgramActivationModifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IAbsoluteToggleProgramActivationModifier>();
            _declareActiveToggleProgramModifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IDeclareActiveToggleProgramModifier>();
            _relativeToggleProgramActivationModifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IRelativeToggleProgramActivationModifier>();
            _startupToggleProgramActivationModifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IStartupToggleProgramActivationModifier>();

            // Commands are created before RegisterEvents, so the handlers, which call
            // RaiseCanExecuteChanged on all four, never find one unset.
            _setActiveProgramCommand = new Command<IToggleProgramDescriptor>(SetActiveToggleProgramCommandExecute, SetActiveToggleProgramCommandCanExecute);
            _setActiveToggleProgramToStartupCommand = new Command(SetActiveToggleProgramToStartupCommandExecute, SetActiveToggleProgramToStartupCommandCanExecute);
            _moveToNextToggleProgramCommand = new Command(MoveToNextToggleProgramCommandExecute, MoveToNextToggleProgramCommandCanExecute);
            _declareActiveToggleProgramCommand = new Command<IToggleProgramDescriptor>(DeclareActiveToggleProgramCommandExecute, DeclareActiveToggleProgramCommandCanExecute);

            // Built before RegisterEvents because every handler calls UpdateSettings, which calls
            // _settings.Update.
            _settings = new ToggleProgramSettings(_toggleProgramProvider.TogglePrograms);

            RegisterEvents();

            // Seeds the snapshot from the provider's current state. No outside handler can be
            // attached to SettingsUpdated yet, since the constructor has not returned.
            UpdateSettings();
        }

        public IToggleProgramSettings Settings
        {
            get
            {
                return _settings;
            }
        }

        /// <summary>
        /// Raised only by UpdateSettings, and only when the snapshot's Update reports a change.
        /// </summary>
        public event EventHandler SettingsUpdated;

        public ICommand<IToggleProgramDescriptor> SetActiveProgramCommand
        {
            get
            {
                return _setActiveProgramCommand;
            }
        }

        public ICommand MoveToNextToggleProgramCommand
        {
            get
            {
                return _moveToNextToggleProgramCommand;
            }
        }
        public ICommand SetActiveToggleProgramToStartupCommand
        {
            get
            {
                return _setActiveToggleProgramToStartupCommand;
            }
        }

        public ICommand<IToggleProgramDescriptor> DeclareActiveToggleProgramCommand
        {
            get
            {
                return _declareActiveToggleProgramCommand;
            }
        }

        /// <summary>
        /// Enabled only when the descriptor is in the current available list and the
        /// absolute-activation modifier is available. A descriptor no longer in the list disables
        /// the command for that parameter.
        /// </summary>
        private bool SetActiveToggleProgramCommandCanExecute(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            return IsValidToggleProgramDescriptor(toggleProgramDescriptor) && _absoluteToggleProgramActivationModifierManager.FittingSideModifier.IsAvailable;
        }

        /// <summary>
        /// The log label is built from the requested descriptor and written before the request. The
        /// return value of TrySetToggleProgramAsync is not used, so this method neither waits for
        /// nor checks the outcome.
        /// </summary>
        private void SetActiveToggleProgramCommandExecute(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            LogAbsoluteProgramChangeEvent(toggleProgramDescriptor);
            _absoluteToggleProgramActivationModifierManager.FittingSideModifier.TrySetToggleProgramAsync(toggleProgramDescriptor);
        }

        private bool MoveToNextToggleProgramCommandCanExecute(object parameter)
        {
            return _relativeToggleProgramActivationModifierManager.FittingSideModifier.IsAvailable;
        }

        /// <summary>
        /// No program is passed here, so the log label is None; which program follows is left to
        /// the relative modifier's MoveToNextToggleProgramAsync.
        /// </summary>
        private void MoveToNextToggleProgramCommandExecute(object parameter)
        {
            LogRelativeProgramChangeEvent();
            _relativeToggleProgramActivationModifierManager.FittingSideModifier.MoveToNextToggleProgramAsync();
        }

        private bool SetActiveToggleProgramToStartupCommandCanExecute(object parameter)
        {
            return _startupToggleProgramActivationModifierManager.FittingSideModifier.IsAvailable;
        }

        /// <summary>
        /// The startup log entry depends on finding a startup program in the settings list, but the
        /// modifier call runs either way.
        /// </summary>
        private void SetActiveToggleProgramToStartupCommandExecute(object parameter)
        {
            LogSetStartupProgramEvent();
            _startupToggleProgramActivationModifierManager.FittingSideModifier.TrySetStartupToggleProgramAsync();
        }

        /// <summary>
        /// All three checks must pass, evaluated left to right with short-circuiting: membership in
        /// the available list, the declare modifier's IsAvailable, and its
        /// CanDeclareActiveToggleProgram flag.
        /// </summary>
        private bool DeclareActiveToggleProgramCommandCanExecute(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            return IsValidToggleProgramDescriptor(toggleProgramDescriptor) &&
                _declareActiveToggleProgramModifierManager.FittingSideModifier.IsAvailable &&
                _declareActiveToggleProgramModifierManager.FittingSideModifier.CanDeclareActiveToggleProgram;
        }

        /// <summary>
        /// Unlike the other three commands, declaring writes no analytics entry.
        /// </summary>
        private void DeclareActiveToggleProgramCommandExecute(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            _declareActiveToggleProgramModifierManager.FittingSideModifier.DeclareActiveToggleProgram(toggleProgramDescriptor);
        }

        /// <summary>
        /// All four commands are re-queried together, so a single event from any source refreshes
        /// every bound control. The casts rely on the command objects created in the constructor
        /// implementing IRaiseCanExecuteChanged; a type without it would make the cast throw.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            ((IRaiseCanExecuteChanged)SetActiveProgramCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)SetActiveToggleProgramToStartupCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)MoveToNextToggleProgramCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)DeclareActiveToggleProgramCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Tests membership in Settings.AvailablePrograms. A descriptor not in the list, such as
        /// one taken before the list changed, returns false and disables both commands that use
        /// this check.
        /// </summary>
        private bool IsValidToggleProgramDescriptor(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            return Settings.AvailablePrograms.Contains(toggleProgramDescriptor);
        }

        private void UpdateSettings()
        {
            // isValid is always passed as true here, while activeProgram and hasActiveProgram are
            // read fresh from the provider on every call.
            if (_settings.Update(isValid: true, activeProgram: _toggleProgramProvider.ActiveToggleProgram, hasActiveProgram: _toggleProgramProvider.HasActiveToggleProgram))
            {
                // Reached only when at least one stored value changed, so repeated events with
                // unchanged provider state raise nothing.
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// All five handlers share the same two steps: refresh the snapshot first, then re-query
        /// every command. The event arguments are not used.
        /// </summary>
        private void OnActiveToggleProgramChanged(object sender, EventArgs<IToggleProgram> e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnToggleProgramsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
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

        /// <summary>
        /// Subscribes to the provider's active-program event and to CollectionChanged on its
        /// TogglePrograms list, then to the same three events on each of the four managers. This
        /// class never detaches any of them.
        /// </summary>
        private void RegisterEvents()
        {
            _toggleProgramProvider.ActiveToggleProgramChanged += OnActiveToggleProgramChanged;
            _toggleProgramProvider.TogglePrograms.CollectionChanged += OnToggleProgramsCollectionChanged;

            _absoluteToggleProgramActivationModifierManager.ModifiersChanged += OnModifiersChanged;
            _absoluteToggleProgramActivationModifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            _absoluteToggleProgramActivationModifierManager.ModifierUpdated += OnModifierUpdated;

            _declareActiveToggleProgramModifierManager.ModifiersChanged += OnModifiersChanged;
            _declareActiveToggleProgramModifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            _declareActiveToggleProgramModifierManager.ModifierUpdated += OnModifierUpdated;

            _relativeToggleProgramActivationModifierManager.ModifiersChanged += OnModifiersChanged;
            _relativeToggleProgramActivationModifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            _relativeToggleProgramActivationModifierManager.ModifierUpdated += OnModifierUpdated;

            _startupToggleProgramActivationModifierManager.ModifiersChanged += OnModifiersChanged;
            _startupToggleProgramActivationModifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            _startupToggleProgramActivationModifierManager.ModifierUpdated += OnModifierUpdated;
        }

        /// <summary>
        /// The label comes from the descriptor passed to the command, not from the program that
        /// ends up active.
        /// </summary>
        private void LogAbsoluteProgramChangeEvent(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment, AnalyticEventAction.ToggleProgramChangeAbsolute, AnalyticEventLabel.FromToggleProgram(toggleProgramDescriptor));
        }

        private void LogRelativeProgramChangeEvent()
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment, AnalyticEventAction.ToggleProgramChangeRelative, AnalyticEventLabel.None);
        }

        private void LogSetStartupProgramEvent()
        {
            // Picks the first program flagged IsStartupProgram in list order. If several are
            // flagged, only the first is logged; if none is, nothing is logged.
            var startUpProgram = _settings.AvailablePrograms.FirstOrDefault(p => p.IsStartupProgram);
            if (startUpProgram == null)
            {
                return;
            }
            _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment, AnalyticEventAction.StartupProgram, AnalyticEventLabel.FromToggleProgram(startUpProgram));
        }
    }
}
