/*
 * Exposes a per-side absolute volume view of the active program, plus commands that step it up or
 * down. The active-program modifier manager raises change, update and availability events. Each
 * handler rebuilds the left and right settings from the modifiers' step value ranges, raises
 * SettingsUpdated for the sides that changed, and then re-queries both commands. In a single-side
 * CROS fitting, both settings copy the fitting-side modifier; otherwise each side reads its own
 * modifier. The volume commands log an analytics event before asking that side's modifier to move
 * one step.
 */
namespace Norlebex.MobileApps.ModelServices.Services
{
    using Core.Audiological.Presentation.Services;
    using Core.Audiological.Shared.Common;
    using Core;
    using Core.Common.Events;
    using Core.Presentation.Commands;
    using Model.Fitting;
    using Model.Common.Modifiers;
    using Model.ProgramManagement.Modifiers;
    using Model.ProgramManagement.Modifiers.ValueRanges;
    using Internal.ModifierManagers;
    using Internal.ModifierManagers.Program;
    using System;
    using System.Collections.Generic;
    using Analytics;

    /// <summary>
    ///     Implementation of the <see cref="IAbsoluteVolumeService" />.
    /// </summary>
    public sealed class AbsoluteVolumeService : IAbsoluteVolumeService
    {
        #region fields

        /// <summary>
        /// Both commands take the target ActionSide as their parameter, so one instance serves
        /// every side.
        /// </summary>
        private readonly ICommand<ActionSide> _decreaseVolumeCommand;
        private readonly ICommand<ActionSide> _increaseVolumeCommand;

        private readonly IProgramModifierManager<IAbsoluteOutputModifier> _modifierManager;
        private readonly IFittingDataManager _fittingDataManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        /// <summary>
        /// Holds one settings object per ear, created in the constructor and afterwards only
        /// updated in place, so references returned by GetSettings keep reflecting later changes.
        /// </summary>
        private readonly ISideCollection<AbsoluteVolumeSettings> _settings = new SideCollection<AbsoluteVolumeSettings>();

        #endregion

        #region constructors
        public AbsoluteVolumeService(IModifierManagerFactory modifierManagerFactory, IDefaultAnalyticsLogger analyticsLogger, IFittingDataManager fittingDataManager)
        {
            Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");

            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
            _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");

            _modifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IAbsoluteOutputModifier>();


            _modifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IAbsoluteOutputModifier>();

            //initialize every side independently
            foreach (var side in Sides.LeftRight.ToSide())
            {
                // Both entries must exist before the first UpdateSettings call, because that call
                // indexes left and right.
                _settings[side] = new AbsoluteVolumeSettings();
            }

            // Every modifier event goes through the same refresh: rebuild the settings, then
            // re-evaluate the commands.
            _modifierManager.ModifiersChanged += OnModifiersChanged;
            _modifierManager.ModifierUpdated += OnModifierUpdated;
            _modifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;

            _increaseVolumeCommand = new Command<ActionSide>(IncreaseVolumeCommandExecute,
                                                             IncreaseVolumeCommandCanExecute);
            _decreaseVolumeCommand = new Command<ActionSide>(DecreaseVolumeCommandExecute,
                                                             DecreaseVolumeCommandCanExecute);

            // Fills the settings from the current modifiers; nobody can be subscribed yet, so this
            // first change raises no visible SettingsUpdated.
            UpdateSettings();
        }
        #endregion

        #region IAbsoluteVolumeService implementation

        /// <summary>
        /// Returns the live object for that side, whose values later change through Update rather
        /// than by replacement.
        /// </summary>
        public IAbsoluteVolumeSettings GetSettings(Side side)
        {
            return _settings[side];
        }

        public event EventHandler<ActionSideEventArgs> SettingsUpdated;

        public ICommand<ActionSide> IncreaseVolumeCommand
        {
            get { return _increaseVolumeCommand; }
        }

        public ICommand<ActionSide> DecreaseVolumeCommand
        {
            get { return _decreaseVolumeCommand; }
        }

        #endregion

        #region methods

        void OnModifiersChanged(object sender, EventArgs e)
        {
            UpdateSettings();
            // Can-execute depends on availability and on the step limits, which any modifier event
            // may alter, so both commands are re-queried.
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

        /// <summary>
        /// The &amp;&amp; short-circuits, so CanIncreaseVolume is only asked of a modifier that is
        /// available.
        /// </summary>
        bool IncreaseVolumeCommandCanExecute(ActionSide actionSide)
        {
            return _modifierManager.Modifiers[actionSide].IsAvailable
                && _modifierManager.Modifiers[actionSide].CanIncreaseVolume();
        }

        void IncreaseVolumeCommandExecute(ActionSide actionSide)
        {
            LogEvent(AnalyticEventLabel.Increase, actionSide);

            // The returned task is not awaited, so the command returns before the change is
            // applied; the settings only move when the manager later raises an event.
            _modifierManager.Modifiers[actionSide].IncreaseVolumeAsync(1);
        }

        bool DecreaseVolumeCommandCanExecute(ActionSide actionSide)
        {
            return _modifierManager.Modifiers[actionSide].IsAvailable
                && _modifierManager.Modifiers[actionSide].CanDecreaseVolume();
        }

        void DecreaseVolumeCommandExecute(ActionSide actionSide)
        {
            LogEvent(AnalyticEventLabel.Decrease, actionSide);

            _modifierManager.Modifiers[actionSide].DecreaseVolumeAsync(1);
        }

        /// <summary>
        /// Feeds the fitting-side modifier's range into both ears. For example, if only the right
        /// settings differ from that range, the result holds just the right flag.
        /// </summary>
        Sides UpdateSettingsForCrosFitting()
        {
            //Since it is a CROS fitting, values for both sides are identical and available in the fittingside modifier
            IAbsoluteOutputModifier modifier = _modifierManager.FittingSideModifier;
            IStepValueRange defaultStepValueRange = modifier.StepValueRange;
            bool modifierIsValid = defaultStepValueRange.IsValid;

            Sides changedSides = default(Sides);
            foreach (var settingsSide in Sides.LeftRight.ToSide())
            {
                if (_settings[settingsSide].Update(modifierIsValid, defaultStepValueRange))
                {
                    // Accumulates each side whose settings reported a change, so left followed by
                    // right yields both.
                    changedSides = changedSides.Or(settingsSide.ToSides());
                }
            }

            return changedSides;
        }

        Sides UpdateSettingsForNonCrosFitting()
        {
            Sides changedSides = default(Sides);
            foreach (var settingsSide in Sides.LeftRight.ToSide())
            {
                IAbsoluteOutputModifier modifier = _modifierManager.Modifiers[settingsSide.ToActionSide()];
                IStepValueRange stepValueRange = modifier.StepValueRange;

                bool modifierIsValid = stepValueRange.IsValid;

                if (_settings[settingsSide].Update(modifierIsValid, modifier.StepValueRange))
                {
                    changedSides = changedSides.Or(settingsSide.ToSides());
                }
            }

            return changedSides;
        }

        /// <summary>
        /// All three conditions must hold: fitting data present, a CROS assignment and a single
        /// fitted side. Anything else reads each ear from its own modifier.
        /// </summary>
        private bool IsCrosFitting()
        {
            return _fittingDataManager.HasFittingData
                && _fittingDataManager.FittingDescription.HiAssignmentType == HiAssignmentType.CROS
                && _fittingDataManager.FittingDescription.FittingSides.IsSingleSide();
        }

        private void UpdateSettings()
        {
            Sides changedSides = IsCrosFitting() ? UpdateSettingsForCrosFitting() : UpdateSettingsForNonCrosFitting(); 

            //Raise update event with only converted actionside if any settings were changed.
            if (changedSides != default(Sides))
            {
                SettingsUpdated.Notify(this, new ActionSideEventArgs(changedSides.ToActionSide().Value));
            }
        }

        private void RaiseCanExecuteChanged()
        {
            IncreaseVolumeCommand.RaiseCanExecuteChanged();
            DecreaseVolumeCommand.RaiseCanExecuteChanged();
        }
        
        private void LogEvent(AnalyticEventLabel label, ActionSide actionSide)
        {
            // Every volume press is logged as a user adjustment, with the side's name stored under
            // key 1 of the extra data.
            _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment, AnalyticEventAction.VolumeAbsolute,
                                      label, new Dictionary<uint, string>
                                      {
                                          {
                                              1u,
                                              actionSide.ToString()
                                              }
                                      });
        }

        #endregion
    }
}
