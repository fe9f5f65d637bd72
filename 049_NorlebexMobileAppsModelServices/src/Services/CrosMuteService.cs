/*
 * Publishes a single CROS mute state for the active program, plus four commands that set or toggle
 * muting of the CROS side and of the Hi side. Every command acts on the fitting-side modifier of
 * the active-program modifier manager. Modifier events and changes to the toggle program list all
 * trigger the same refresh. That refresh recomputes validity, configurability and both mute flags
 * into the shared settings object, raises SettingsUpdated when any of them changed, and then
 * re-queries all four commands.
 */
namespace Norlebex.MobileApps.ModelServices.Services
{
    using Core;
    using Core.Audiological.Presentation.Services;
    using Core.Presentation.Commands;
    using Core.Common.Events;
    using Core.Audiological.Shared.Common;
    using Model.ProgramManagement;
    using Model.ProgramManagement.Modifiers;
    using Model.Common.Modifiers;
    using Internal.ModifierManagers;
    using Internal.ModifierManagers.Program;
    using System;
    using Analytics;
    using System.Linq;

    public sealed class CrosMuteService : ICrosMuteService
    {
        #region fields

        #region global fields

        /// <summary>
        /// One instance covers both sides and is updated in place, so the Settings reference stays
        /// current.
        /// </summary>
        private readonly CrosMuteSettings _settings = new CrosMuteSettings();

        private readonly IProgramModifierManager<ICrosMuteModifier> _modifierManager;

        /// <summary>
        /// Supplies the toggle program list, which decides validity and whose collection changes
        /// trigger a refresh.
        /// </summary>
        private readonly IToggleProgramProvider _toggleProgramProvider;

        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        #endregion

        #region command fields

        private readonly ICommand<bool> _setIsCrosMutedCommand;
        private readonly ICommand _toggleIsCrosMutedCommand;
        private readonly ICommand<bool> _setIsHiMutedCommand;
        private readonly ICommand _toggleIsHiMutedCommand;

        #endregion

        #endregion

        #region constructors
        public CrosMuteService(IModifierManagerFactory modifierManagerFactory, IToggleProgramProvider toggleProgramProvider, IDefaultAnalyticsLogger analyticsLogger)
        {
            Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");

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

            // Loads the initial state before any caller can subscribe.
            UpdateSettings();
        }
        #endregion

        #region ICrosMuteService implementation

        public ICrosMuteSettings Settings
        {
            get
            {
                return _settings;
            }
        }

        public event EventHandler SettingsUpdated;

        public ICommand<bool> SetIsCrosMutedCommand
        {
            get
            {
                return _setIsCrosMutedCommand;
            }
        }

        public ICommand ToggleIsCrosMutedCommand
        {
            get
            {
                return _toggleIsCrosMutedCommand;
            }
        }

        public ICommand<bool> SetIsHiMutedCommand
        {
            get
            {
                return _setIsHiMutedCommand;
            }
        }

        public ICommand ToggleIsHiMutedCommand
        {
            get
            {
                return _toggleIsHiMutedCommand;
            }
        }

        #endregion

        #region methods

        #region command methods

        /// <summary>
        /// All four commands share this gate. IsConfigurable is the cached result of CanBeMuted, so
        /// the commands follow the last refresh rather than a fresh read of the modifier.
        /// </summary>
        private bool SetIsCrosMutedCommandCanExecute(bool arg)
        {
            return Settings.IsConfigurable;
        }

        private void SetIsCrosMutedCommandExecute(bool isCrosMuted)
        {
            // The set commands take the target state explicitly and, unlike the CROS toggle, log
            // no analytics event.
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
            // The toggle inverts the cached IsCrosMuted, so if the modifier changed since the last
            // refresh it acts on that older value. The logged label is the new state being
            // requested.
            if (Settings.IsCrosMuted) //toggle so if is muted comman would be the opposite
            {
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

        /// <summary>
        /// Applies the same inversion of the cached flag to the Hi side, without logging an
        /// analytics event.
        /// </summary>
        private void ToggleIsHiMutedCommandExecute(object obj)
        {
            if (Settings.IsHiMuted) //toggle so if is muted comman would be the opposite
            {
                _modifierManager.FittingSideModifier.UnmuteHiSideAsync();
            }
            else
            {
                _modifierManager.FittingSideModifier.MuteHiSideAsync();
            }
        }
        #endregion command methods

        void OnModifiersChanged(object sender, EventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        void OnModifierIsAvailableChanged(object sender, ActionSideEventArgs actionSideEventArgs)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        void OnModifierUpdated(object sender, ActionSideEventArgs actionSideEventArgs)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        void OnModifierErrorStateChanged(object sender, ActionSideEventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Any add, remove or reset of toggle programs can change whether CROS mute data is
        /// available on some program.
        /// </summary>
        void OnToggleProgramsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        void UpdateSettings()
        {
            // Argument order matters: validity first, then configurability from CanBeMuted, then
            // the CROS and Hi mute flags read straight from the fitting-side modifier.
            if (_settings.Update(GetIsValid(), CanBeMuted(), _modifierManager.FittingSideModifier.IsCrosMuted,
                _modifierManager.FittingSideModifier.IsHiMuted))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        void RaiseCanExecuteChanged()
        {
            SetIsCrosMutedCommand.RaiseCanExecuteChanged();
            ToggleIsCrosMutedCommand.RaiseCanExecuteChanged();
            SetIsHiMutedCommand.RaiseCanExecuteChanged();
            ToggleIsHiMutedCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The state is valid only when the fitting-side modifier lacks the ValueChanged error flag
        /// and at least one toggle program has CROS mute data. Any returns false on an empty list,
        /// so having no toggle programs means invalid.
        /// </summary>
        bool GetIsValid()
        {
            return !_modifierManager.FittingSideModifier.ErrorState.HasFlag(ModifierErrorStates.ValueChanged)
                && IsModifierDataAvailableOnAnyProgram();
        }

        /// <summary>
        /// Configurable requires the modifier to be available and also to support muting;
        /// availability alone is not enough.
        /// </summary>
        bool CanBeMuted()
        {
            return _modifierManager.FittingSideModifier.IsAvailable
                && _modifierManager.FittingSideModifier.SupportsMuting;
        }

        bool IsModifierDataAvailableOnAnyProgram()
        {
            return _toggleProgramProvider.TogglePrograms.Any(IsModifierDataAvailable);
        }

        /// <summary>
        /// Only the DataNotAvailable flag counts here; other error flags on a program's modifier do
        /// not exclude that program.
        /// </summary>
        bool IsModifierDataAvailable(IModifiableProgram program)
        {
            return !program.GetModifier<ICrosMuteModifier>().ErrorState.HasFlag(ModifierErrorStates.DataNotAvailable);
        }

       
        #endregion

        private void LogMuteAdjustment(bool isCrosMuted)
        {
            // Logs a user CROS mute adjustment: Enable when muting, Disable when unmuting.
            _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment,
                                      AnalyticEventAction.CrosMute,
                                      isCrosMuted ? AnalyticEventLabel.Enable : AnalyticEventLabel.Disable);
        }
    }
}
