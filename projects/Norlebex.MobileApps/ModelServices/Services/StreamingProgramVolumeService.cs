/*
 * Exposes volume up and volume down commands for the streaming program, and both act on the
 * FittingSideModifier of an active-program modifier manager. Whenever that manager reports its
 * modifiers changed, a modifier updated or a modifier's availability changed, both commands
 * re-raise CanExecuteChanged so bound controls query availability again. Executing a command first
 * writes an analytics event labelled increase or decrease, then asks the modifier to adjust.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class StreamingProgramVolumeService : IStreamingProgramVolumeService
    {
        private readonly ICommand _adjustVolumeUpCommand;
        private readonly ICommand _adjustVolumeDownCommand;
        private readonly IProgramModifierManager<IStreamingProgramVolumeModifier> _modifierManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        public StreamingProgramVolumeService(IModifierManagerFactory modifierManagerFactory, IDefaultAnalyticsLogger analyticsLogger)
        {
            Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            _modifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IStreamingProgramVolumeModifier>();
            // All three manager events go to the same refresh, and nothing else here changes the
            // commands' enabled state, so any other source of availability change would need its
            // own subscription here.
            _modifierManager.ModifiersChanged += OnModifiersChanged;
            _modifierManager.ModifierUpdated += OnModifierUpdated;
            _modifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;

            _adjustVolumeUpCommand = new Command(AdjustVolumeUpCommandExecute, AdjustVolumeUpCommandCanExecute);
            _adjustVolumeDownCommand = new Command(AdjustVolumeDownCommandExecute, AdjustVolumeDownCommandCanExecute);
        }

        public ICommand AdjustVolumeUpCommand { get { return _adjustVolumeUpCommand; } }
        public ICommand AdjustVolumeDownCommand { get { return _adjustVolumeDownCommand; } }

        private void OnModifiersChanged(object sender, System.EventArgs e)
        {
            RaiseCanExecuteChanged();
        }

        private void OnModifierIsAvailableChanged(object sender, ActionSideEventArgs actionSideEventArgs)
        {
            RaiseCanExecuteChanged();
        }

        private void OnModifierUpdated(object sender, ActionSideEventArgs actionSideEventArgs)
        {
            RaiseCanExecuteChanged();
        }


        /// <summary>
        /// The analytics event is written before the adjustment is attempted, so it is logged
        /// whatever TryAdjustVolumeUp then does with the request.
        /// </summary>
        private void AdjustVolumeUpCommandExecute(object obj)
        {
            LogEvent(AnalyticEventLabel.Increase);
            _modifierManager.FittingSideModifier.TryAdjustVolumeUp();
        }

        private bool AdjustVolumeUpCommandCanExecute(object arg)
        {
            // Both commands share this one availability test, so they are always enabled or
            // disabled together.
            return _modifierManager.FittingSideModifier.IsAvailable;
        }

        private void AdjustVolumeDownCommandExecute(object obj)
        {
            LogEvent(AnalyticEventLabel.Decrease);
            _modifierManager.FittingSideModifier.TryAdjustVolumeDown();
        }

        private bool AdjustVolumeDownCommandCanExecute(object arg)
        {
            return _modifierManager.FittingSideModifier.IsAvailable;
        }

        /// <summary>
        /// Refreshes both commands even when only one manager event fired, because their CanExecute
        /// reads the same flag.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            AdjustVolumeUpCommand.RaiseCanExecuteChanged();
            AdjustVolumeDownCommand.RaiseCanExecuteChanged();
        }

        private void LogEvent(AnalyticEventLabel label)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.AisAdjustment, AnalyticEventAction.StreamingProgramVolumeRelative, label);
        }
    }
}
