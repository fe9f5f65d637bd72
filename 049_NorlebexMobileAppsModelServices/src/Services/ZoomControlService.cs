/*
 * Keeps a zoom-control settings object in step with the active program's fitting-side zoom
 * modifier, and exposes a command that moves the zoom position. Modifier-manager events refresh
 * the validity and the current, default and available positions, raise SettingsUpdated only when
 * something changed, and re-evaluate whether the command can run. Fitting-data and toggle-program
 * changes instead rebuild the list of toggle programs whose fitting-side zoom modifier offers any
 * position. The constructor subscribes to every source before it computes the initial state.
 */
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Commands;
using Norlebex.MobileApps.Model;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.ModelServices.Services;
using System;
using System.Collections.Specialized;
using System.Linq;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class ZoomControlService : IZoomControlService
    {
        /// <summary>
        /// FittingSideModifier is read anew on each refresh and each command call, not cached, so
        /// it always follows whatever the manager currently holds.
        /// </summary>
        private readonly IProgramModifierManager<IZoomControlModifier> _modifierManager;
        private readonly Core.Presentation.Commands.Command<ZoomPosition> _setZoomControlPositionCommand;
        private readonly IFittingDataManager _fittingDataManager;
        private readonly IToggleProgramProvider _toggleProgramProvider;
        /// <summary>
        /// This single instance is what Settings returns, and it is updated in place, so consumers
        /// keep one reference for the service's lifetime.
        /// </summary>
        private readonly ZoomControlSettings _settings = new ZoomControlSettings();
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        public ZoomControlService(
            IModifierManagerFactory modifierManagerFactory,
            IFittingDataManager fittingDataManager,
            IToggleProgramProvider toggleProgramProvider,
            IDefaultAnalyticsLogger analyticsLogger)
        {
            // The factory is needed only to build the manager below, so it is checked but not
            // stored.
            Core.Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");
            _fittingDataManager = Core.Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");
            _toggleProgramProvider = Core.Guard.ArgumentNotNull(toggleProgramProvider, "toggleProgramProvider");
            _analyticsLogger = Core.Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            _modifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IZoomControlModifier>();

            _setZoomControlPositionCommand = new Core.Presentation.Commands.Command<ZoomPosition>(SetZoomControlPositionCommandExecute, SetZoomControlPositionCommandCanExecute);

            // Subscribing before the two initial refreshes means a change raised after
            // construction cannot slip between reading the first state and listening.
            RegisterEvents();
            UpdateSettings();
            UpdateSettingsZoomControlPrograms();
        }

        public IZoomControlSettings Settings
        {
            get { return _settings; }
        }

        public ICommand<ZoomPosition> SetZoomPositionCommand
        {
            get { return _setZoomControlPositionCommand; }
        }

        public event EventHandler SettingsUpdated;

        /// <summary>
        /// Each of the three modifier handlers does the same work. The command state is
        /// re-evaluated after every refresh because CanExecute reads both availability and
        /// AvailableZoomPositions.
        /// </summary>
        private void OnModifiersChanged(object sender, EventArgs e)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnModifierUpdated(object sender, ActionSideEventArgs actionSideEventArgs)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnModifierIsAvailableChanged(object sender, ActionSideEventArgs actionSideEventArgs)
        {
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Fitting-data and toggle-program changes affect only which programs support zoom, so they
        /// leave the modifier-derived values untouched.
        /// </summary>
        private void OnFittingDataChanged(object sender, EventArgs<bool> e)
        {
            UpdateSettingsZoomControlPrograms();
        }

        private void OnToggleProgramsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateSettingsZoomControlPrograms();
        }

        private void UpdateSettings()
        {
            var modifier = _modifierManager.FittingSideModifier;

            // Update reports whether any value changed. For example, if only the current position
            // moves, it returns true and one SettingsUpdated is raised, while an identical refresh
            // raises nothing.
            if (_settings.Update(AreSettingsValid(modifier), modifier.ValueRange))
                SettingsUpdated.Notify(this, EventArgs.Empty);
        }

        private bool AreSettingsValid(IZoomControlModifier modifier)
        {
            // Settings count as valid only when the modifier is available and its range is valid;
            // either one false marks them invalid.
            return modifier.IsAvailable && modifier.ValueRange.IsValid;
        }

        private void UpdateSettingsZoomControlPrograms()
        {
            // LINQ Where is deferred, so the support check runs for each program when the sequence
            // is enumerated during the replace.
            var zoomControlToggleProgram = _toggleProgramProvider.TogglePrograms.Where(IsZoomControlSupportedByProgram);
            _settings.UpdateZoomControlPrograms(zoomControlToggleProgram);
        }

        private bool IsZoomControlSupportedByProgram(IModifiableProgram program)
        {
            var fittingSides = _fittingDataManager.FittingDescription.FittingSides;
            // With no fitted side, no program qualifies and the program list ends up empty; None
            // is excluded before the side is converted.
            if (fittingSides == Sides.None)
            {
                return false;
            }

            var fittingSide = fittingSides.ToActionSide().Value;
            var modifier = program.GetModifier<IZoomControlModifier>(fittingSide);
            // A program supports zoom when its fitting-side modifier's range holds at least one
            // position; an empty range excludes it.
            return modifier.ValueRange.Range.Any();
        }
        
        private void RaiseCanExecuteChanged()
        {
            _setZoomControlPositionCommand.RaiseCanExecuteChanged();
        }

        private void RegisterEvents()
        {
            _modifierManager.ModifiersChanged += OnModifiersChanged;
            _modifierManager.ModifierUpdated += OnModifierUpdated;
            _modifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            _toggleProgramProvider.TogglePrograms.CollectionChanged += OnToggleProgramsCollectionChanged;
            _fittingDataManager.FittingDataChanged += OnFittingDataChanged;
        }

        private bool SetZoomControlPositionCommandCanExecute(ZoomPosition zoomPosition)
        {
            // Both conditions must hold: a position outside the current AvailableZoomPositions is
            // refused even while the modifier is available.
            return _modifierManager.FittingSideModifier.IsAvailable && Settings.AvailableZoomPositions.Contains(zoomPosition);
        }

        /// <summary>
        /// The adjustment is logged first, then the position request goes to the fitting-side
        /// modifier. Settings change here only through the manager's later events.
        /// </summary>
        private void SetZoomControlPositionCommandExecute(ZoomPosition zoomPosition)
        {
            LogZoomPositionAdjustment(zoomPosition);
            _modifierManager.FittingSideModifier.SetZoomPositionAsync(zoomPosition);
        }

        private void LogZoomPositionAdjustment(ZoomPosition zoomPosition)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment, AnalyticEventAction.ZoomControl, AnalyticEventLabel.FromZoomPosition(zoomPosition));
        }
    }
}
