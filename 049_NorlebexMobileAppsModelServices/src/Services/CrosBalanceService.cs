/*
 * Presents the CROS balance of the active program's fitting side as a position range, with
 * commands to set or step the position, and can mirror that range so the CROS side sits at the
 * maximum instead of the minimum. A modifier manager created from the factory supplies the fitting
 * side modifier. Its events, and changes to the toggle program list, refresh the settings and then
 * re-evaluate the commands. Positions cross between the two scales through
 * GetPositionAdjustedForCrosSide, which negates values while the swap flag is set, so settings and
 * command arguments use the mirrored scale while the modifier keeps its own.
 */
using System;
using System.Linq;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Core.Common.Events;
using System.Collections.Specialized;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Core.Presentation.Commands;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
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
        /// False by default, so positions pass through unchanged. When true, every position shown
        /// or accepted is the negation of the modifier's step.
        /// </summary>
        private bool _isCrosSideSwapped;

        public CrosBalanceService(
            IModifierManagerFactory modifierManagerFactory,
            IToggleProgramProvider toggleProgramProvider)
        {
            Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");
            // The factory guard runs first so a null factory fails before this call; the manager
            // is created for the active program.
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

            // Filled at once so the settings match the modifier before the first event arrives.
            _settings = new CrosBalanceSettings();
            UpdateSettings();
        }

        public ICrosBalanceSettings Settings { get { return _settings; } }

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

        private bool SetBalancePositionCommandCanExecute(int position)
        {
            var fittingSideModifier = _modifierManager.FittingSideModifier;

            // The caller's position is on the displayed scale and is mapped back to the modifier's
            // scale before the range check. Example: with steps -5 to 5 and the swap on, position
            // 3 becomes -3, which is in range.
            int adjustedPosition = GetPositionAdjustedForCrosSide(position);

            // Reads the stored IsValid, which is why every handler refreshes the settings before
            // raising CanExecuteChanged.
            return Settings.IsValid
                && fittingSideModifier.IsAvailable
                && adjustedPosition >= fittingSideModifier.StepValueRange.MinimumStep
                && adjustedPosition <= fittingSideModifier.StepValueRange.MaximumStep;
        }

        private void SetBalancePositionCommandExecute(int position)
        {
            var adjustedPosition = GetPositionAdjustedForCrosSide(position);
            // The async call is not awaited; the settings change only when a later modifier event
            // triggers UpdateSettings.
            _modifierManager.FittingSideModifier.SetBalancePositionAsync(adjustedPosition);
        }

        private bool ShiftBalanceToCrosSideCommandCanExecute(object arg)
        {
            var fittingSideModifier = _modifierManager.FittingSideModifier;

            return Settings.IsValid &&
                   fittingSideModifier.IsAvailable &&
                   fittingSideModifier.CanShiftBalanceToCrosSide();
        }

        private void ShiftBalanceToCrosSideCommandExecute(object obj)
        {
            // Moves one step. The direction is fixed on the modifier's scale, so the swap flag
            // does not change which side this command moves toward.
            _modifierManager.FittingSideModifier.ShiftBalanceToCrosSideAsync(1);
        }

        private bool ShiftBalanceToHiSideCommandCanExecute(object arg)
        {
            var fittingSideModifier = _modifierManager.FittingSideModifier;

            return Settings.IsValid &&
                   fittingSideModifier.IsAvailable &&
                   fittingSideModifier.CanShiftBalanceToHiSide();
        }

        private void ShiftBalanceToHiSideCommandExecute(object obj)
        {
            _modifierManager.FittingSideModifier.ShiftBalanceToHiSideAsync(1);
        }

        private bool SetMinimumAsCrosSideCommandCanExecute(object arg)
        {
            // Always available. Choosing the current orientation again does nothing, because
            // UpdateIsCrosSideSwapped ignores an unchanged value.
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
            // Current, default and both side ends are negated when swapped. Example: with steps -5
            // to 5 and current 2, unswapped gives CrosSideMaximum -5 and HiSideMaximum 5; swapped
            // gives current -2, CrosSideMaximum 5 and HiSideMaximum -5.
            IStepValueRange stepValueRange = _modifierManager.FittingSideModifier.StepValueRange;

            if (_settings.Update(
                isValid: GetIsValid(),
                minimum: GetMinimumPosition(),
                maximum: GetMaximumPosition(),
                current: GetPositionAdjustedForCrosSide(stepValueRange.CurrentStep),
                defaultPosition: GetPositionAdjustedForCrosSide(stepValueRange.DefaultStep),
                crosSideMaximum: GetPositionAdjustedForCrosSide(stepValueRange.MinimumStep),
                hiSideMaximum: GetPositionAdjustedForCrosSide(stepValueRange.MaximumStep)))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The two orientation commands are left out because their CanExecute is constant.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            SetBalancePositionCommand.RaiseCanExecuteChanged();
            ShiftBalanceToCrosSideCommand.RaiseCanExecuteChanged();
            ShiftBalanceToHiSideCommand.RaiseCanExecuteChanged();
        }

        private void UpdateIsCrosSideSwapped(bool isCrosSideSwappeed)
        {
            // Settings are refreshed only when the flag actually changes, so a repeated choice
            // raises no SettingsUpdated.
            if (_isCrosSideSwapped != isCrosSideSwappeed)
            {
                _isCrosSideSwapped = isCrosSideSwappeed;
                UpdateSettings();
            }
        }

        private int GetPositionAdjustedForCrosSide(int value)
        {
            // Negation maps in both directions: applying it twice returns the original value.
            return _isCrosSideSwapped ? value * -1 : value;
        }

        private bool GetIsValid()
        {
            // All three must hold: a valid step range, no InvalidData error flag, and at least one
            // toggle program whose balance data the current user may see.
            return _modifierManager.FittingSideModifier.StepValueRange.IsValid &&
                !_modifierManager.FittingSideModifier.ErrorState.HasFlag(ModifierErrorStates.InvalidData) &&
                IsModifierDataAvailableOnAnyProgram();
        }

        private int GetMinimumPosition()
        {
            IStepValueRange stepValueRange = _modifierManager.FittingSideModifier.StepValueRange;

            // When swapped, the minimum is the negated maximum step, so Minimum stays below
            // Maximum. Example: steps -3 to 6 give Minimum -6 and Maximum 3.
            if (_isCrosSideSwapped)
            {
                return stepValueRange.MaximumStep * -1;
            }

            return stepValueRange.MinimumStep;
        }

        private int GetMaximumPosition()
        {
            IStepValueRange stepValueRange = _modifierManager.FittingSideModifier.StepValueRange;

            if (_isCrosSideSwapped)
            {
                return stepValueRange.MinimumStep * -1;
            }

            return stepValueRange.MaximumStep;
        }

        private bool IsModifierDataAvailableOnAnyProgram()
        {
            // An empty toggle program list makes this false, which marks the settings invalid.
            return _toggleProgramProvider.TogglePrograms.Any(IsModifierDataAvailable);
        }

        private bool IsModifierDataAvailable(IModifiableProgram program)
        {
            ICrosBalanceModifier crosBalanceModifier = program.GetModifier<ICrosBalanceModifier>();
            // The result of GetModifier is dereferenced, so each program must supply a CROS
            // balance modifier. A program counts unless that modifier carries
            // NotAvailableForCurrentUser.
            return !crosBalanceModifier.ErrorState.HasFlag(ModifierErrorStates.NotAvailableForCurrentUser);
        }
    }
}
