/*
 * Exposes the cros balance of the active program's fitting-side modifier as commands for setting
 * or shifting the position, and as a settings snapshot for display. Every modifier-manager event
 * and every change to the toggle programs leads to the same refresh: rebuild the settings, then
 * re-query the three balance commands. An optional swap flag, set by two commands, mirrors
 * positions around zero: positions are negated on the way out to settings and on the way in to
 * SetBalancePosition. Validity requires a valid step range, hardware present on the fitting side,
 * and cros balance data on at least one toggle program.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.Core.Commands;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.UserInterface.Common;
using System;
using System.Collections.Specialized;
using System.Linq;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Implementation of <see cref="ICrosBalanceService"/>.
    /// </summary>
    public sealed class CrosBalanceService : ICrosBalanceService
    {
        private readonly IProgramModifierManager<ICrosBalanceModifier> _modifierManager;
        private readonly IToggleProgramProvider _toggleProgramProvider;
        private readonly CrosBalanceSettings _settings;
        private readonly ICommand<int> _setBalancePositionCommand;
        private readonly ICommand _shiftBalanceToCrosSideCommand;
        private readonly ICommand _shiftBalanceToHiSideCommand;
        private readonly ICommand _setMinimumAsCrosSide;
        private readonly ICommand _setMaximumAsCrosSide;
        /// <summary>
        /// False until SetMaximumAsCrosSide runs; it is changed only through
        /// UpdateIsCrosSideSwapped.
        /// </summary>
        private bool _isCrosSideSwapped;

        /// <summary>
        /// Initializes a new instance of the <see cref="CrosBalanceService"/> class.
        /// </summary>
        /// <param name="modifierManagerFactory">The modifier manager factory.</param>
        /// <param name="toggleProgramProvider">The toggle program provider.</param>
        /// <exception cref="System.ArgumentNullException"><c>modifierManagerFactory</c> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentNullException"><c>toggleProgramProvider</c> is <see langword="null" />.</exception>
        /// <remarks>
        /// The constructor only includes the required input arguments.
        /// </remarks>
        public CrosBalanceService(IModifierManagerFactory modifierManagerFactory, IToggleProgramProvider toggleProgramProvider)
        {
            // Only the null check is needed here; the factory itself is not kept, just the manager
            // it creates.
            Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");
            _modifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<ICrosBalanceModifier>();
            _toggleProgramProvider = Guard.ArgumentNotNull(toggleProgramProvider, "toggleProgramProvider");

            _modifierManager.ModifiersChanged += OnModifiersChanged;
            _modifierManager.ModifierUpdated += OnModifierUpdated;
            _modifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            _modifierManager.ModifierErrorStateChanged += OnModifierErrorStateChanged;

            _toggleProgramProvider.TogglePrograms.CollectionChanged += OnToggleProgramsCollectionChanged;

            _setBalancePositionCommand = new Command<int>(SetBalancePositionCommandExecute, SetBalancePositionCommandCanExecute);
            _shiftBalanceToCrosSideCommand = new Command(ShiftBalanceToCrosSideCommandExecute, ShiftBalanceToCrosSideCommandCanExecute);
            _shiftBalanceToHiSideCommand = new Command(ShiftBalanceToHiSideCommandExecute, ShiftBalanceToHiSideCommandCanExecute);
            _setMinimumAsCrosSide = new Command(SetMinimumAsCrosSideCommandExecute, SetMinimumAsCrosSideCommandCanExecute);
            _setMaximumAsCrosSide = new Command(SetMaximumAsCrosSideCommandExecute, SetMaximumAsCrosSideCommandCanExecute);

            // Built after the commands, then filled from the current modifier state.
            _settings = new CrosBalanceSettings();
            UpdateSettings();
        }

        public ICrosBalanceSettings Settings
        {
            get { return _settings; }
        }

        public event EventHandler SettingsUpdated;

        public ICommand<int> SetBalancePositionCommand
        {
            get { return _setBalancePositionCommand; }
        }

        public ICommand ShiftBalanceToCrosSideCommand
        {
            get { return _shiftBalanceToCrosSideCommand; }
        }

        public ICommand ShiftBalanceToHiSideCommand
        {
            get { return _shiftBalanceToHiSideCommand; }
        }

        public ICommand SetMinimumAsCrosSide
        {
            get { return _setMinimumAsCrosSide; }
        }

        public ICommand SetMaximumAsCrosSide
        {
            get { return _setMaximumAsCrosSide; }
        }

        private void OnModifiersChanged(object sender, EventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnModifierIsAvailableChanged(object sender, ActionSideEventArgs actionSideEventArgs)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnModifierUpdated(object sender, ActionSideEventArgs actionSideEventArgs)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnModifierErrorStateChanged(object sender, ActionSideEventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnToggleProgramsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The requested position is turned back into the modifier's sign before the range check.
        /// Example: range -5..3 with the swap on: position 4 becomes -4, which is in range, so it
        /// returns true; position -4 becomes 4, which is above 3, so it returns false.
        /// </summary>
        private bool SetBalancePositionCommandCanExecute(int position)
        {
            var crosBalanceModifier = _modifierManager.FittingSideModifier;

            int positionAdjustedForCrosSide = GetPositionAdjustedForCrosSide(position);

            return Settings.IsValid && crosBalanceModifier.IsAvailable &&
                   positionAdjustedForCrosSide >= crosBalanceModifier.StepValueRange.MinimumStep &&
                   positionAdjustedForCrosSide <= crosBalanceModifier.StepValueRange.MaximumStep;
        }

        private void SetBalancePositionCommandExecute(int position)
        {
            int positionToSet = GetPositionAdjustedForCrosSide(position);

            // Starts the asynchronous set on the modifier; the command returns without waiting for
            // it.
            _modifierManager.FittingSideModifier.SetBalancePositionAsync(positionToSet);
        }

        private bool ShiftBalanceToCrosSideCommandCanExecute(object arg)
        {
            var crosBalanceModifier = _modifierManager.FittingSideModifier;
            // The swap flag is not applied to the shift commands; the direction comes from the
            // modifier's own checks.
            return Settings.IsValid && crosBalanceModifier.IsAvailable &&
                   crosBalanceModifier.CanShiftBalanceToCrosSide();
        }

        private void ShiftBalanceToCrosSideCommandExecute(object obj)
        {
            // Shifts by one step toward the cros side.
            _modifierManager.FittingSideModifier.ShiftBalanceToCrosSideAsync(1);
        }

        private bool ShiftBalanceToHiSideCommandCanExecute(object arg)
        {
            var crosBalanceModifier = _modifierManager.FittingSideModifier;
            return Settings.IsValid && crosBalanceModifier.IsAvailable &&
                   crosBalanceModifier.CanShiftBalanceToHiSide();
        }

        private void ShiftBalanceToHiSideCommandExecute(object obj)
        {
            // Shifts by one step toward the hi side.
            _modifierManager.FittingSideModifier.ShiftBalanceToHiSideAsync(1);
        }

        private bool SetMinimumAsCrosSideCommandCanExecute(object arg)
        {
            // Always executable, which is why RaiseCanExecuteChanged does not include these two
            // commands.
            return true;
        }

        private void SetMinimumAsCrosSideCommandExecute(object obj)
        {
            UpdateIsCrosSideSwapped(false);
        }

        private bool SetMaximumAsCrosSideCommandCanExecute(object arg)
        {
            return true;
        }

        private void SetMaximumAsCrosSideCommandExecute(object obj)
        {
            UpdateIsCrosSideSwapped(true);
        }

        private void UpdateSettings()
        {
            // Each step value is converted into the display sign. CrosSideMaximum comes from the
            // adjusted MinimumStep and HiSideMaximum from the adjusted MaximumStep. Example: range
            // -5..3, not swapped: Minimum -5, Maximum 3, CrosSideMaximum -5, HiSideMaximum 3.
            // Swapped: Minimum -3, Maximum 5, CrosSideMaximum 5, HiSideMaximum -3.
            var stepValueRange = _modifierManager.FittingSideModifier.StepValueRange;

            if (_settings.Update(GetIsValid(),
                GetMinimumPosition(),
                GetMaximumPosition(),
                GetPositionAdjustedForCrosSide(stepValueRange.CurrentStep),
                GetPositionAdjustedForCrosSide(stepValueRange.DefaultStep),
                GetPositionAdjustedForCrosSide(stepValueRange.MinimumStep),
                GetPositionAdjustedForCrosSide(stepValueRange.MaximumStep)))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        private void RaiseCanExecuteChanged()
        {
            SetBalancePositionCommand.RaiseCanExecuteChanged();
            ShiftBalanceToCrosSideCommand.RaiseCanExecuteChanged();
            ShiftBalanceToHiSideCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Does nothing when the flag already has this value; otherwise it recomputes the settings,
        /// which raises SettingsUpdated if any value changed.
        /// </summary>
        private void UpdateIsCrosSideSwapped(bool isCrosSideSwappeed)
        {
            if (_isCrosSideSwapped != isCrosSideSwappeed)
            {
                _isCrosSideSwapped = isCrosSideSwappeed;
                UpdateSettings();
            }
        }

        /// <summary>
        /// Negating mirrors a value around zero. Because negation is its own inverse, the same
        /// method converts modifier steps to display positions and back.
        /// </summary>
        private int GetPositionAdjustedForCrosSide(int value)
        {
            return _isCrosSideSwapped ? value * -1 : value;
        }

        private bool GetIsValid()
        {
            // All three must hold: a valid step range, no HardwareNotAvailable flag on the
            // fitting-side modifier, and data on at least one toggle program.
            return _modifierManager.FittingSideModifier.StepValueRange.IsValid &&
                   !_modifierManager.FittingSideModifier.ErrorState.HasFlag(ModifierErrorStates.HardwareNotAvailable) &&
                   IsModifierDataAvailableOnAnyProgram();
        }

        private int GetMinimumPosition()
        {
            var stepValueRange = _modifierManager.FittingSideModifier.StepValueRange;

            // When swapped, the ends are exchanged as well as negated, so Minimum stays the lower
            // value. Example: range -5..3 gives -3.
            if (_isCrosSideSwapped)
            {
                return stepValueRange.MaximumStep * -1;
            }
            else
            {
                return stepValueRange.MinimumStep;
            }
        }

        private int GetMaximumPosition()
        {
            var stepValueRange = _modifierManager.FittingSideModifier.StepValueRange;

            if (_isCrosSideSwapped)
            {
                // Mirror of GetMinimumPosition. Example: range -5..3, swapped, gives 5.
                return stepValueRange.MinimumStep * -1;
            }
            else
            {
                return stepValueRange.MaximumStep;
            }
        }

        private bool IsModifierDataAvailableOnAnyProgram()
        {
            // With no toggle programs this is false, which makes the settings invalid and disables
            // the balance commands.
            return _toggleProgramProvider.TogglePrograms.Any(IsModifierDataAvailable);
        }

        private bool IsModifierDataAvailable(IModifiableProgram program)
        {
            var modifier = program.GetModifier<ICrosBalanceModifier>();
            // A program counts as having data unless its cros balance modifier has the
            // DataNotAvailable flag; other error flags are ignored here.
            var hasDataError = modifier.ErrorState.HasFlag(ModifierErrorStates.DataNotAvailable);

            return !hasDataError;
        }
    }
}
