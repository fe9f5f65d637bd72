/*
 * Mirrors the CROS and HI mute state of the active program's fitting-side modifier into one
 * CrosMuteSettings object, and offers set and toggle commands for both sides. Five sources trigger
 * a full refresh and then a re-evaluation of all four commands: four modifier manager events and
 * changes to the toggle program collection. Validity requires the fitting-side modifier to be free
 * of IsError and at least one toggle program with CROS mute data. Configurability requires the
 * modifier to be available and to support muting. Every command is gated by IsConfigurable alone,
 * and only the CROS toggle logs analytics.
 */
using System;
using System.Linq;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.Core.Commands;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Service to configure CROS MUTE modifiers.
    /// </summary>
    public sealed class CrosMuteService : ICrosMuteService
    {
        /// <summary>
        /// A single settings object, not one per side, because every value comes from the
        /// fitting-side modifier.
        /// </summary>
        private readonly CrosMuteSettings _settings = new CrosMuteSettings();
        private readonly IProgramModifierManager<ICrosMuteModifier> _modifierManager;
        private readonly IToggleProgramProvider _toggleProgramProvider;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        private readonly ICommand<bool> _setIsCrosMutedCommand;
        private readonly ICommand _toggleIsCrosMutedCommand;
        private readonly ICommand<bool> _setIsHiMutedCommand;
        private readonly ICommand _toggleIsHiMutedCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="CrosMuteService" /> class.
        /// </summary>
        /// <param name="modifierManagerFactory">The modifier manager factory.</param>
        /// <param name="toggleProgramProvider">The toggle program provider.</param>
        /// <param name="analyticsLogger">The analytics logger.</param>
        public CrosMuteService(
            IModifierManagerFactory modifierManagerFactory,
            IToggleProgramProvider toggleProgramProvider,
            IDefaultAnalyticsLogger analyticsLogger)
        {
            Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");

            // The manager follows the active program. Every mute request and every state read
            // below goes through its FittingSideModifier.
            _modifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<ICrosMuteModifier>();
            _toggleProgramProvider = Guard.ArgumentNotNull(toggleProgramProvider, "toggleProgramProvider");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            _modifierManager.ModifiersChanged += OnModifiersChanged;
            _modifierManager.ModifierUpdated += OnModifierUpdated;
            _modifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            _modifierManager.ModifierErrorStateChanged += OnModifierErrorStateChanged;

            ((System.Collections.Specialized.INotifyCollectionChanged)_toggleProgramProvider.TogglePrograms).CollectionChanged += OnToggleProgramsCollectionChanged;

            _setIsCrosMutedCommand = new Command<bool>(SetIsCrosMutedCommandExecute, SetIsCrosMutedCommandCanExecute);
            _toggleIsCrosMutedCommand = new Command(ToggleIsCrosMutedCommandExecute, ToggleIsCrosMutedCommandCanExecute);
            _setIsHiMutedCommand = new Command<bool>(SetIsHiMutedCommandExecute, SetIsHiMutedCommandCanExecute);
            _toggleIsHiMutedCommand = new Command(ToggleIsHiMutedCommandExecute, ToggleIsHiMutedCommandCanExecute);

            // Fills the settings before any subscriber exists, so no one observes this first
            // update.
            UpdateSettings();
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>The settings.</value>
        public ICrosMuteSettings Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// Occurs when settings are updated.
        /// </summary>
        public event EventHandler SettingsUpdated;

        /// <summary>
        /// Gets the SetIsCrosMutedCommand Command used to mute or unmute the cros side.
        /// </summary>
        public ICommand<bool> SetIsCrosMutedCommand
        {
            get { return _setIsCrosMutedCommand; }
        }

        /// <summary>
        /// Gets the ToggleIsCrosMutedCommand Command used to toggle the mute state of the cros side.
        /// </summary>
        public ICommand ToggleIsCrosMutedCommand
        {
            get { return _toggleIsCrosMutedCommand; }
        }

        /// <summary>
        /// Gets the SetIsHiMutedCommand Command used to mute or unmute the hi side.
        /// </summary>
        public ICommand<bool> SetIsHiMutedCommand
        {
            get { return _setIsHiMutedCommand; }
        }

        /// <summary>
        /// Gets the ToggleIsHiMutedCommand Command used to toggle the mute state of the hi side.
        /// </summary>
        public ICommand ToggleIsHiMutedCommand
        {
            get { return _toggleIsHiMutedCommand; }
        }

        private bool SetIsCrosMutedCommandCanExecute(bool arg)
        {
            // The argument is ignored. IsConfigurable comes from CanBeMuted and does not include
            // validity, so the commands can stay enabled while IsValid is false.
            return Settings.IsConfigurable;
        }

        private void SetIsCrosMutedCommandExecute(bool isCrosMuted)
        {
            // The set commands act on the requested value regardless of the current state and log
            // no analytics.
            if (isCrosMuted)
            {
                _modifierManager.FittingSideModifier.MuteCrosSideAsync();
            }
            else
            {
                _modifierManager.FittingSideModifier.UnmuteCrosSideAsync();
            }
        }

        private bool ToggleIsCrosMutedCommandCanExecute(object arg)
        {
            return Settings.IsConfigurable;
        }

        private void ToggleIsCrosMutedCommandExecute(object obj)
        {
            // The toggle decides from the cached settings, not the modifier. A second toggle
            // before a modifier event has refreshed the settings repeats the same request.
            if (_settings.IsCrosMuted)
            {
                // Logs the state being moved to: false (Disable) when unmuting, true (Enable) when
                // muting.
                LogMuteAdjustment(false);
                _modifierManager.FittingSideModifier.UnmuteCrosSideAsync();
            }
            else
            {
                LogMuteAdjustment(true);
                _modifierManager.FittingSideModifier.MuteCrosSideAsync();
            }
        }

        private bool SetIsHiMutedCommandCanExecute(bool arg)
        {
            return Settings.IsConfigurable;
        }

        private void SetIsHiMutedCommandExecute(bool isHiMuted)
        {
            if (isHiMuted)
            {
                _modifierManager.FittingSideModifier.MuteHiSideAsync();
            }
            else
            {
                _modifierManager.FittingSideModifier.UnmuteHiSideAsync();
            }
        }

        private bool ToggleIsHiMutedCommandCanExecute(object arg)
        {
            return Settings.IsConfigurable;
        }

        private void ToggleIsHiMutedCommandExecute(object obj)
        {
            // Same cached-state toggle as the CROS side, but without an analytics event.
            if (_settings.IsHiMuted)
            {
                _modifierManager.FittingSideModifier.UnmuteHiSideAsync();
            }
            else
            {
                _modifierManager.FittingSideModifier.MuteHiSideAsync();
            }
        }

        private void OnModifiersChanged(object sender, EventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void
            OnModifierIsAvailableChanged(
            object sender,
            ActionSideEventArgs actionSideEventArgs)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void
            OnModifierUpdated(
            object sender,
            ActionSideEventArgs actionSideEventArgs)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The error state feeds GetIsValid, so it needs the same refresh as the other events.
        /// </summary>
        private void OnModifierErrorStateChanged(object sender, ActionSideEventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnToggleProgramsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void UpdateSettings()
        {
            // Validity, configurability and both mute flags are read fresh on every refresh. For
            // example, a modifier that is available and supports muting but is in IsError gives
            // Update(false, true, ...): IsConfigurable stays true while IsValid becomes false.
            if (_settings.Update(
                GetIsValid(),
                CanBeMuted(),
                _modifierManager.FittingSideModifier.IsCrosMuted,
                _modifierManager.FittingSideModifier.IsHiMuted))
            {
                // Raised only when at least one of the four values changed. There are no side
                // arguments because there is only one settings object.
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        private void RaiseCanExecuteChanged()
        {
            ((IRaiseCanExecuteChanged)SetIsCrosMutedCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)ToggleIsCrosMutedCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)SetIsHiMutedCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)ToggleIsHiMutedCommand).RaiseCanExecuteChanged();
        }

        private bool GetIsValid()
        {
            // Only the IsError bit of the fitting-side modifier is tested here. Data availability
            // is judged separately, across all toggle programs.
            return !_modifierManager.FittingSideModifier.ErrorState.HasFlag(ModifierErrorStates.IsError)
                   && IsModifierDataAvailableOnAnyProgram();
        }

        private bool CanBeMuted()
        {
            return _modifierManager.FittingSideModifier.IsAvailable
                   && _modifierManager.FittingSideModifier.SupportsMuting;
        }

        private bool IsModifierDataAvailableOnAnyProgram()
        {
            // Any returns false for an empty collection, so with no toggle programs the settings
            // are invalid.
            return _toggleProgramProvider.TogglePrograms.Any(IsModifierDataAvailable);
        }

        private bool IsModifierDataAvailable(IModifiableProgram program)
        {
            // A program counts as having data when the DataNotAvailable flag of its CROS mute
            // modifier is clear. Other flags on that program's modifier, such as IsError, do not
            // matter here.
            return !program.GetModifier<ICrosMuteModifier>().ErrorState.HasFlag(ModifierErrorStates.DataNotAvailable);
        }

        private void LogMuteAdjustment(bool isCrosMuted)
        {
            // Enable marks a mute and Disable an unmute. No extra values are sent with this event.
            var label = isCrosMuted ? AnalyticEventLabel.Enable : AnalyticEventLabel.Disable;
            _analyticsLogger.LogEvent(
                AnalyticEventCategory.UserAdjustment,
                AnalyticEventAction.CrosMute,
                label,
                null);
        }
    }
}
