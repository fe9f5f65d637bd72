/*
 * Exposes two commands that nudge the streaming-program volume up or down through the fitting-side
 * modifier of a manager created for the active program. Both commands are enabled exactly when
 * that modifier reports IsAvailable. The three manager events subscribed in the constructor all
 * re-query both commands, so bound controls refresh. Each execution records an analytics event
 * before asking the modifier to adjust.
 */
namespace Norlebex.MobileApps.ModelServices.Services
{
    using Core;
    using Core.Audiological.Shared.Common;
    using Core.Presentation.Commands;
    using Internal.ModifierManagers;
    using Internal.ModifierManagers.Program;
    using Model.Common.Modifiers;
    using Model.ProgramManagement.Modifiers;
    using ModelServices.Analytics;
    using System;
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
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

            // The manager comes from the factory and is kept for the object's lifetime; this class
            // never detaches the three handlers attached below.
            _modifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IStreamingProgramVolumeModifier>();
            _modifierManager.ModifiersChanged += OnModifiersChanged;
            _modifierManager.ModifierUpdated += OnModifierUpdated;
            _modifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;

            _adjustVolumeUpCommand = new Command(AdjustVolumeUpCommandExecute, AdjustVolumeUpCommandCanExecute);
            _adjustVolumeDownCommand = new Command(AdjustVolumeDownCommandExecute, AdjustVolumeDownCommandCanExecute);
        }

        public ICommand AdjustVolumeUpCommand
        {
            get
            {
                return _adjustVolumeUpCommand;
            }
        }

        public ICommand AdjustVolumeDownCommand
        {
            get
            {
                return _adjustVolumeDownCommand;
            }
        }

        private void OnModifiersChanged(object sender, EventArgs e)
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
        /// Logs the Increase label first, then calls TryAdjustVolumeUp without using its result, so
        /// an entry is written whether or not the adjustment takes effect; the down command works
        /// the same way with Decrease.
        /// </summary>
        private void AdjustVolumeUpCommandExecute(object obj)
        {
            LogEvent(AnalyticEventLabel.Increase);
            _modifierManager.FittingSideModifier.TryAdjustVolumeUp();
        }

        /// <summary>
        /// Reads FittingSideModifier on every query, so the answer follows whichever modifier the
        /// manager exposes at that moment; the down command uses the same test.
        /// </summary>
        private bool AdjustVolumeUpCommandCanExecute(object arg)
        {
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
        /// The casts rely on the Command objects built in the constructor implementing
        /// IRaiseCanExecuteChanged; a command type without it would make the cast throw.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            ((IRaiseCanExecuteChanged)AdjustVolumeUpCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)AdjustVolumeDownCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Both directions share the AisAdjustment category and the StreamingProgramVolumeRelative
        /// action and differ only in the label.
        /// </summary>
        private void LogEvent(AnalyticEventLabel label)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.AisAdjustment, AnalyticEventAction.StreamingProgramVolumeRelative, label);
        }
    }
}
