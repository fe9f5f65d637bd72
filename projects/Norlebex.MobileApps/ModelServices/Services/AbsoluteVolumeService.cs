/*
 * Keeps per-side absolute volume settings in step with the active program's absolute output
 * modifiers, and offers increase and decrease commands for each side. Each of the three modifier
 * manager events triggers a full settings refresh and then re-evaluates both commands.
 * UpdateSettings picks its source. In a single-sided CROS fitting, both sides copy the
 * fitting-side modifier's step range. Otherwise each side reads its own modifier. SettingsUpdated
 * is raised only when some side's values changed, and commands step a modifier by one after
 * logging an analytics event.
 */
using System;
using System.Collections.Generic;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.Core.Commands;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Service to configure the ABSOLUTE_VOLUME modifiers.
    /// </summary>
    public sealed class AbsoluteVolumeService : IAbsoluteVolumeService
    {
        private readonly ICommand<ActionSide> _decreaseVolumeCommand;
        private readonly ICommand<ActionSide> _increaseVolumeCommand;
        private readonly IProgramModifierManager<IAbsoluteOutputModifier> _modifierManager;
        private readonly IFittingDataManager _fittingDataManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        /// <summary>
        /// One settings object per side, created once in the constructor and refreshed in place by
        /// Update, so a reference returned by GetSettings stays current.
        /// </summary>
        private readonly ISideCollection<AbsoluteVolumeSettings> _settings =
            new SideCollection<AbsoluteVolumeSettings>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AbsoluteVolumeService" /> class.
        /// </summary>
        /// <param name="modifierManagerFactory">The modifier manager factory.</param>
        /// <param name="analyticsLogger">logger for analytics</param>
        /// <param name="fittingDataManager">The fitting data manager.</param>
        public AbsoluteVolumeService(
            IModifierManagerFactory modifierManagerFactory,
            IDefaultAnalyticsLogger analyticsLogger,
            IFittingDataManager fittingDataManager)
        {
            // The factory is used only inside the constructor, so it is checked but not stored.
            Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");

            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");

            _modifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IAbsoluteOutputModifier>();

            _modifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IAbsoluteOutputModifier>();

            // Both sides must hold a settings object before the events are hooked and
            // UpdateSettings runs, because both update paths index _settings for each side.
            foreach (var side in Sides.Both.ToSide())
            {
                _settings[side] = new AbsoluteVolumeSettings();
            }

            // All three notifications lead to the same full refresh, since any of them can change
            // a step range or a modifier's availability.
            _modifierManager.ModifiersChanged += OnModifiersChanged;
            _modifierManager.ModifierUpdated += OnModifierUpdated;
            _modifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;

            _increaseVolumeCommand = new Command<ActionSide>(
                IncreaseVolumeCommandExecute,
                IncreaseVolumeCommandCanExecute);
            _decreaseVolumeCommand = new Command<ActionSide>(
                DecreaseVolumeCommandExecute,
                DecreaseVolumeCommandCanExecute);

            // Pulls the initial values. Nothing can have subscribed to SettingsUpdated yet, so
            // this call only fills the settings.
            UpdateSettings();
        }

        /// <summary>
        /// Gets the settings for the specified <see cref="Side" />
        /// </summary>
        /// <param name="side">The side.</param>
        /// <returns>
        /// The settings for the side
        /// </returns>
        public IAbsoluteVolumeSettings GetSettings(Side side)
        {
            // Returns the shared instance, not a copy; callers see later updates through it.
            return _settings[side];
        }

        /// <summary>
        /// Occurs when settings were updated.
        /// </summary>
        public event EventHandler<ActionSideEventArgs> SettingsUpdated;

        /// <summary>
        /// Gets the increase volume command.
        /// </summary>
        public ICommand<ActionSide> IncreaseVolumeCommand
        {
            get { return _increaseVolumeCommand; }
        }

        /// <summary>
        /// Gets the decrease volume command.
        /// </summary>
        public ICommand<ActionSide> DecreaseVolumeCommand
        {
            get { return _decreaseVolumeCommand; }
        }

        private void OnModifiersChanged(object sender, EventArgs e)
        {
            UpdateSettings();
            // Command enablement reads the modifiers directly, so it is re-announced after every
            // refresh even when no setting changed.
            RaiseCanExecuteChanged();
        }

        private void
            OnModifierIsAvailableChanged(object sender,
                                         ActionSideEventArgs actionSideEventArgs)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void
            OnModifierUpdated(object sender,
                                   ActionSideEventArgs actionSideEventArgs)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private bool IncreaseVolumeCommandCanExecute(ActionSide actionSide)
        {
            // Availability is checked first, so CanIncreaseVolume is asked only of an available
            // modifier.
            return _modifierManager.Modifiers[actionSide].IsAvailable
                   && _modifierManager.Modifiers[actionSide].CanIncreaseVolume();
        }

        private void IncreaseVolumeCommandExecute(ActionSide actionSide)
        {
            // Logging happens before the volume request, so the event is recorded whatever the
            // request's outcome.
            LogEvent(AnalyticEventLabel.Increase, actionSide);
            // The returned task is not awaited. The new step reaches the settings only when a
            // later modifier event runs UpdateSettings.
            _modifierManager.Modifiers[actionSide].IncreaseVolumeAsync(1);
        }

        private bool DecreaseVolumeCommandCanExecute(ActionSide actionSide)
        {
            return _modifierManager.Modifiers[actionSide].IsAvailable
                   && _modifierManager.Modifiers[actionSide].CanDecreaseVolume();
        }

        private void DecreaseVolumeCommandExecute(ActionSide actionSide)
        {
            LogEvent(AnalyticEventLabel.Decrease, actionSide);
            _modifierManager.Modifiers[actionSide].DecreaseVolumeAsync(1);
        }

        private Sides UpdateSettingsForCrosFitting()
        {
            // In CROS mode only the fitting-side modifier is read, and its range is applied to
            // both sides: a fitting-side MaximumStep of 10 gives MaximumStep 10 in both the left
            // and right settings.
            IAbsoluteOutputModifier modifier = _modifierManager.FittingSideModifier;
            IStepValueRange stepValueRange = modifier.StepValueRange;
            bool isValid = stepValueRange.IsValid;

            var updatedSides = Sides.None;
            foreach (var side in Sides.Both.ToSide())
            {
                if (_settings[side].Update(isValid, stepValueRange))
                {
                    // updatedSides gathers each side whose settings changed, going from None to
                    // one side, and to both sides if the other one also changed.
                    updatedSides = updatedSides.Or(side.ToSides());
                }
            }
            return updatedSides;
        }

        private Sides UpdateSettingsForNonCrosFitting()
        {
            var updatedSides = Sides.None;
            foreach (var side in Sides.Both.ToSide())
            {
                // Each side reads the modifier for its own ActionSide, so the two sides can hold
                // different ranges.
                IAbsoluteOutputModifier modifier = _modifierManager.Modifiers[side.ToActionSide()];
                bool isValid = modifier.StepValueRange.IsValid;
                if (_settings[side].Update(isValid, modifier.StepValueRange))
                {
                    updatedSides = updatedSides.Or(side.ToSides());
                }
            }
            return updatedSides;
        }

        private bool IsCrosFitting()
        {
            // All three conditions must hold: fitting data present, a CROS assignment, and a
            // single fitted side. Anything else, including missing fitting data, takes the
            // per-side path.
            return _fittingDataManager.HasFittingData
                   && _fittingDataManager.FittingDescription.HiAssignmentType == HiAssignmentType.CROS
                   && _fittingDataManager.FittingDescription.FittingSides.IsSingleSide();
        }

        private void UpdateSettings()
        {
            Sides updatedSides = IsCrosFitting()
                                     ? UpdateSettingsForCrosFitting()
                                     : UpdateSettingsForNonCrosFitting();

            // Listeners are told nothing when no value changed. Otherwise one event carries the
            // combined sides converted to an ActionSide, not one event per side.
            if (updatedSides != Sides.None)
            {
                SettingsUpdated.Notify(this, new ActionSideEventArgs(updatedSides.ToActionSide().Value));
            }
        }

        /// <summary>
        /// The casts rely on the Command instances built in the constructor also implementing
        /// IRaiseCanExecuteChanged.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            ((IRaiseCanExecuteChanged)IncreaseVolumeCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)DecreaseVolumeCommand).RaiseCanExecuteChanged();
        }

        private void LogEvent(AnalyticEventLabel label, ActionSide actionSide)
        {
            // Attaches the adjusted side's name under key 1 as an extra value of the event.
            var additionalValues =
                new Dictionary<uint, string>
                {
                    { 1, actionSide.ToString() },
                };

            _analyticsLogger.LogEvent(
                AnalyticEventCategory.UserAdjustment,
                AnalyticEventAction.VolumeAbsolute,
                label,
                additionalValues);
        }
    }
}
