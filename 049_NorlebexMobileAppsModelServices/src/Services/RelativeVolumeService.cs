/*
 * Exposes increase and decrease volume commands that act on the relative output modifiers of the
 * active program, one modifier per ActionSide. Each command's CanExecute reads IsAvailable of the
 * modifier for the side passed in. Any of the modifier manager's three events makes both commands
 * raise CanExecuteChanged, so bound controls query again. Executing a command first logs an
 * analytics event with the side and then starts the volume step on that side's modifier without
 * awaiting it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Presentation.Commands;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Provides access to a relative volume setting.
    /// </summary>
    public sealed class RelativeVolumeService : IRelativeVolumeService
    {
        private readonly ICommand<ActionSide> _increaseVolumeCommand;
        private readonly ICommand<ActionSide> _decreaseVolumeCommand;
        private readonly IProgramModifierManager<IRelativeOutputModifier> _modifierManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelativeVolumeService" /> class.
        /// </summary>
        /// <param name="modifierManagerFactory">The modifier manager factory</param>
        /// <param name="analyticsLogger">The analytics logger.</param>
        public RelativeVolumeService(IModifierManagerFactory modifierManagerFactory, IDefaultAnalyticsLogger analyticsLogger)
        {
            // The factory is only checked here and not stored, because it is needed just once
            // below to build the modifier manager.
            Guard.ArgumentNotNull(modifierManagerFactory, nameof(modifierManagerFactory));
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, nameof(analyticsLogger));

            // This manager follows the active program; its Modifiers collection is indexed by
            // ActionSide in every command handler below.
            _modifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IRelativeOutputModifier>();
            // All three events lead to the same refresh, since each of them can change the
            // IsAvailable value that the CanExecute methods read.
            _modifierManager.ModifiersChanged += OnModifiersChanged;
            _modifierManager.ModifierUpdated += OnModifierUpdated;
            _modifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;

            // Both commands take the ActionSide of the tapped button as their parameter, and that
            // same value selects the modifier.
            _increaseVolumeCommand = new Command<ActionSide>(IncreaseVolumeCommandExecute, IncreaseVolumeCommandCanExecute);
            _decreaseVolumeCommand = new Command<ActionSide>(DecreaseVolumeCommandExecute, DecreaseVolumeCommandCanExecute);
        }

        /// <summary>
        /// Increase volume command. The action side of the tapped button has to passed as a parameter.
        /// </summary>
        /// <value>
        /// The increase volume command.
        /// </value>
        public ICommand<ActionSide> IncreaseVolumeCommand => _increaseVolumeCommand;

        /// <summary>
        /// Decrease volume command. The action side of the tapped button has to passed as a parameter.
        /// </summary>
        /// <value>
        /// The decrease volume command.
        /// </value>
        public ICommand<ActionSide> DecreaseVolumeCommand => _decreaseVolumeCommand;

        private void OnModifiersChanged(object sender, EventArgs e)
        {
            RaiseCanExecuteChanged();
        }

        private void OnModifierUpdated(object sender, ActionSideEventArgs e)
        {
            RaiseCanExecuteChanged();
        }

        private void OnModifierIsAvailableChanged(object sender, ActionSideEventArgs e)
        {
            RaiseCanExecuteChanged();
        }

        private bool IncreaseVolumeCommandCanExecute(ActionSide actionSide)
        {
            // The command is enabled only while the modifier for that side reports IsAvailable;
            // the side is used as an indexer with no prior check.
            return _modifierManager.Modifiers[actionSide].IsAvailable;
        }

        private void IncreaseVolumeCommandExecute(ActionSide actionSide)
        {
            // The event is logged before the volume call, so it is recorded even if the change
            // itself later fails.
            LogEvent(AnalyticEventLabel.Increase, actionSide);
            // The returned task is not awaited, so Execute returns as soon as the change has
            // started.
            _modifierManager.Modifiers[actionSide].IncreaseVolumeAsync();
        }

        private bool DecreaseVolumeCommandCanExecute(ActionSide actionSide)
        {
            return _modifierManager.Modifiers[actionSide].IsAvailable;
        }

        private void DecreaseVolumeCommandExecute(ActionSide actionSide)
        {
            LogEvent(AnalyticEventLabel.Decrease, actionSide);
            // This mirrors the increase path, with the Decrease label and the decrease call.
            _modifierManager.Modifiers[actionSide].DecreaseVolumeAsync();
        }

        /// <summary>
        /// Both commands share the same availability check, so every change refreshes both; the
        /// casts need the Command instances to implement IRaiseCanExecuteChanged.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            ((IRaiseCanExecuteChanged)IncreaseVolumeCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)DecreaseVolumeCommand).RaiseCanExecuteChanged();
        }

        private void LogEvent(AnalyticEventLabel label, ActionSide actionSide)
        {
            // The event data holds one entry under key 1, which carries the side's enum name as
            // text.
            var eventData = new Dictionary<uint, string> { { 1u, actionSide.ToString() } };
            // Every volume event shares the UserAdjustment category and the VolumeRelative action,
            // and only the label tells increase from decrease.
            _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment, AnalyticEventAction.VolumeRelative, label, eventData);
        }
    }
}
