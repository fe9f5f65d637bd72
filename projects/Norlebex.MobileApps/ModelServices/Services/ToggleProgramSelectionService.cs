/*
 * Drives toggle program selection through four commands: set a given program, move to the next
 * one, return to the startup program, and declare which program is active. Each command reads and
 * acts through the FittingSideModifier of its own active-program modifier manager. A settings
 * snapshot of the available programs and the provider's active program is kept in a
 * ToggleProgramSettings instance. Any change from the provider, its program list or any of the
 * four managers makes the service refresh that snapshot, raise SettingsUpdated if the snapshot
 * reported a change, and re-evaluate every command's CanExecute.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class ToggleProgramSelectionService : IToggleProgramSelectionService
    {
        private readonly IToggleProgramProvider _toggleProgramProvider;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        /// <summary>
        /// Owned and written only by this service through UpdateSettings; callers get it read-only
        /// through Settings.
        /// </summary>
        private readonly ToggleProgramSettings _settings;
        private readonly ICommand<IToggleProgramDescriptor> _setActiveProgramCommand;
        private readonly ICommand _setActiveToggleProgramToStartupCommand;
        private readonly ICommand _moveToNextToggleProgramCommand;
        private readonly ICommand<IToggleProgramDescriptor> _declareActiveToggleProgramCommand;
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

            _setActiveProgramCommand = new Command<IToggleProgramDescriptor>(SetActiveToggleProgramCommandExecute, SetActiveToggleProgramCommandCanExecute);
            _setActiveToggleProgramToStartupCommand = new Command(SetActiveToggleProgramToStartupCommandExecute, SetActiveToggleProgramToStartupCommandCanExecute);
            _moveToNextToggleProgramCommand = new Command(MoveToNextToggleProgramCommandExecute, MoveToNextToggleProgramCommandCanExecute);
            _declareActiveToggleProgramCommand = new Command<IToggleProgramDescriptor>(DeclareActiveToggleProgramCommandExecute, DeclareActiveToggleProgramCommandCanExecute);

            // The settings must exist before RegisterEvents, because every handler calls
            // UpdateSettings, which writes to them.
            _settings = new ToggleProgramSettings(_toggleProgramProvider.TogglePrograms);

            // Commands and settings are already built at this point, so a handler that fires as
            // soon as it is subscribed finds everything it touches.
            RegisterEvents();
            // Fills the snapshot with the provider's current state. No outside handler can be
            // attached to SettingsUpdated yet, so only the stored values matter here.
            UpdateSettings();
        }

        public IToggleProgramSettings Settings { get { return _settings; } }
        public event EventHandler SettingsUpdated;

        public ICommand<IToggleProgramDescriptor> SetActiveProgramCommand { get { return _setActiveProgramCommand; } }
        public ICommand MoveToNextToggleProgramCommand { get { return _moveToNextToggleProgramCommand; } }
        public ICommand SetActiveToggleProgramToStartupCommand { get { return _setActiveToggleProgramToStartupCommand; } }
        public ICommand<IToggleProgramDescriptor> DeclareActiveToggleProgramCommand { get { return _declareActiveToggleProgramCommand; } }

        private bool SetActiveToggleProgramCommandCanExecute(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            // A descriptor missing from the current program list, for example one removed after a
            // collection change, disables the command even while the modifier is available.
            return IsValidToggleProgramDescriptor(toggleProgramDescriptor) &&
                _absoluteToggleProgramActivationModifierManager.FittingSideModifier.IsAvailable;
        }

        private void SetActiveToggleProgramCommandExecute(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            // Logs the chosen program as the analytics label before asking the modifier to switch
            // to it.
            LogAbsoluteProgramChangeEvent(toggleProgramDescriptor);
            _absoluteToggleProgramActivationModifierManager.FittingSideModifier.TrySetToggleProgramAsync(toggleProgramDescriptor);
        }

        private bool MoveToNextToggleProgramCommandCanExecute(object parameter)
        {
            return _relativeToggleProgramActivationModifierManager.FittingSideModifier.IsAvailable;
        }

        private void MoveToNextToggleProgramCommandExecute(object parameter)
        {
            LogRelativeProgramChangeEvent();
            _relativeToggleProgramActivationModifierManager.FittingSideModifier.MoveToNextToggleProgramAsync();
        }

        private bool SetActiveToggleProgramToStartupCommandCanExecute(object parameter)
        {
            return _startupToggleProgramActivationModifierManager.FittingSideModifier.IsAvailable;
        }

        private void SetActiveToggleProgramToStartupCommandExecute(object parameter)
        {
            LogSetStartupProgramEvent();
            _startupToggleProgramActivationModifierManager.FittingSideModifier.TrySetStartupToggleProgramAsync();
        }

        private bool DeclareActiveToggleProgramCommandCanExecute(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            // Needs all three: a known descriptor, an available modifier, and the modifier's own
            // CanDeclareActiveToggleProgram.
            return IsValidToggleProgramDescriptor(toggleProgramDescriptor) &&
                _declareActiveToggleProgramModifierManager.FittingSideModifier.IsAvailable &&
                _declareActiveToggleProgramModifierManager.FittingSideModifier.CanDeclareActiveToggleProgram;
        }

        private void DeclareActiveToggleProgramCommandExecute(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            // Unlike the other three commands, this one writes no analytics event.
            _declareActiveToggleProgramModifierManager.FittingSideModifier.DeclareActiveToggleProgram(toggleProgramDescriptor);
        }

        /// <summary>
        /// Re-queries all four commands after any event, even when only one manager changed, so one
        /// refresh path serves every handler.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            SetActiveProgramCommand.RaiseCanExecuteChanged();
            SetActiveToggleProgramToStartupCommand.RaiseCanExecuteChanged();
            MoveToNextToggleProgramCommand.RaiseCanExecuteChanged();
            DeclareActiveToggleProgramCommand.RaiseCanExecuteChanged();
        }

        private bool IsValidToggleProgramDescriptor(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            // Membership in the snapshot's AvailablePrograms, using LINQ Contains with the element
            // type's default equality.
            return Settings.AvailablePrograms.Contains(toggleProgramDescriptor);
        }

        private void UpdateSettings()
        {
            // Validity is always passed as true here; only the active program and its flag come
            // from the provider.
            var settingsUpdated = _settings.Update(
                true,
                _toggleProgramProvider.ActiveToggleProgram,
                _toggleProgramProvider.HasActiveToggleProgram);
            // SettingsUpdated fires only when Update returns true, so an event that changes
            // nothing in the snapshot raises no notification.
            if (settingsUpdated)
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Every handler below does the same two steps in this order, so the commands are
        /// re-evaluated after the snapshot is refreshed.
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

        /// <summary>
        /// Subscribes to the provider's active-program event, its program list, and three events on
        /// each of the four managers, twelve manager subscriptions in all, all sharing the same
        /// three handlers.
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

        private void LogAbsoluteProgramChangeEvent(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment, AnalyticEventAction.ToggleProgramChangeAbsolute, AnalyticEventLabel.FromToggleProgram(toggleProgramDescriptor));
        }

        private void LogRelativeProgramChangeEvent()
        {
            // No program label, since this command carries no target program.
            _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment, AnalyticEventAction.ToggleProgramChangeRelative, AnalyticEventLabel.None);
        }

        private void LogSetStartupProgramEvent()
        {
            // Takes the first available program with IsStartupProgram set. If several are marked,
            // only the first in list order is logged.
            var startupProgram = _settings.AvailablePrograms.FirstOrDefault(p => p.IsStartupProgram);
            // With no startup program in the list, no analytics event is written, but the command
            // still goes on to call TrySetStartupToggleProgramAsync.
            if (startupProgram == null)
            {
                return;
            }

            _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment, AnalyticEventAction.StartupProgram, AnalyticEventLabel.FromToggleProgram(startupProgram));
        }
    }
}
