/*
 * Offers two commands, each taking an ActionSide, that ask the relative output modifier of the
 * active program on that side to increase or decrease volume. Each command logs an analytics event
 * before calling the modifier. The modifier manager is created once in the constructor. Its three
 * change events all lead to RaiseCanExecuteChanged, so bound controls re-query whether the chosen
 * side's modifier is available. Both commands use the same availability test.
 */
using System;
using System.Collections.Generic;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.Core.Commands;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// See <see cref="IRelativeVolumeService" />
    /// </summary>
    public sealed class RelativeVolumeService : IRelativeVolumeService
    {
        private readonly ICommand<ActionSide> _increaseVolumeCommand;
        private readonly ICommand<ActionSide> _decreaseVolumeCommand;
        /// <summary>
        /// Created for the active program and indexed by ActionSide to reach the modifier of one
        /// side.
        /// </summary>
        private readonly IProgramModifierManager<IRelativeOutputModifier> _modifierManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelativeVolumeService"/> class.
        /// </summary>
        /// <param name="modifierManagerFactory">The factory providing instances of modifier managers.</param>
        /// <param name="analyticsLogger">The analytics logger sending events to the web service.</param>
        public RelativeVolumeService(IModifierManagerFactory modifierManagerFactory, IDefaultAnalyticsLogger analyticsLogger)
        {
            // The factory is only checked, not stored; it is used once below to create the
            // manager.
            Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            _modifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IRelativeOutputModifier>();

            // None of the three handlers looks at the sender or at the side in the event
            // arguments.
            _modifierManager.ModifiersChanged += OnModifiersChanged;
            _modifierManager.ModifierUpdated += OnModifierUpdated;
            _modifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;

            // The ActionSide passed to Execute or CanExecute selects which side's modifier the
            // command acts on.
            _increaseVolumeCommand = new Command<ActionSide>(IncreaseVolumeCommandExecute, IncreaseVolumeCommandCanExecute);
            _decreaseVolumeCommand = new Command<ActionSide>(DecreaseVolumeCommandExecute, DecreaseVolumeCommandCanExecute);
        }

        /// <summary>
        /// See <see cref="IRelativeVolumeService.IncreaseVolumeCommand" />
        /// </summary>
        public ICommand<ActionSide> IncreaseVolumeCommand
        {
            get { return _increaseVolumeCommand; }
        }

        /// <summary>
        /// See <see cref="IRelativeVolumeService.DecreaseVolumeCommand" />
        /// </summary>
        public ICommand<ActionSide> DecreaseVolumeCommand
        {
            get { return _decreaseVolumeCommand; }
        }

        private void OnModifiersChanged(object sender, EventArgs e)
        {
            // A change to the set of modifiers can change availability on either side, so both
            // commands are re-evaluated.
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
            // Indexing by side expects the manager to hold a modifier for every ActionSide passed
            // in. The command is enabled exactly when that modifier reports IsAvailable.
            return _modifierManager.Modifiers[actionSide].IsAvailable;
        }

        private void IncreaseVolumeCommandExecute(ActionSide actionSide)
        {
            // The event is logged before the modifier call, so it is recorded even if the volume
            // change later fails.
            LogEvent(AnalyticEventLabel.Increase, actionSide);
            // The asynchronous call is started but its result is discarded, so Execute returns
            // without waiting for the device.
            _modifierManager.Modifiers[actionSide].IncreaseVolumeAsync();
        }

        private bool DecreaseVolumeCommandCanExecute(ActionSide actionSide)
        {
            return _modifierManager.Modifiers[actionSide].IsAvailable;
        }

        private void DecreaseVolumeCommandExecute(ActionSide actionSide)
        {
            LogEvent(AnalyticEventLabel.Decrease, actionSide);
            _modifierManager.Modifiers[actionSide].DecreaseVolumeAsync();
        }

        /// <summary>
        /// The casts rely on the Command&lt;ActionSide&gt; instances created in the constructor
        /// implementing IRaiseCanExecuteChanged.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            ((IRaiseCanExecuteChanged)IncreaseVolumeCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)DecreaseVolumeCommand).RaiseCanExecuteChanged();
        }

        private void LogEvent(AnalyticEventLabel label, ActionSide actionSide)
        {
            // Dimension key 1 carries the side as the text produced by ActionSide.ToString().
            var dimensions = new Dictionary<uint, string> { { 1u, actionSide.ToString() } };
            _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment, AnalyticEventAction.VolumeRelative, label, dimensions);
        }
    }
}
