/*
 * Keeps a zoom-control settings object in step with the zoom modifier on the fitting side of the
 * active program, and offers a command that moves that modifier to a chosen zoom position.
 * Modifier events from the manager refresh the current, default and available positions and
 * re-check whether the command can run. Changes to fitting data or to the toggle program
 * collection rebuild the list of programs that support zoom. SettingsUpdated is raised only when a
 * modifier refresh reports that something in the settings changed.
 */
using System;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class ZoomControlService : IZoomControlService
    {
        #region fields

        private readonly IProgramModifierManager<IZoomControlModifier> _modifierManager;
        private readonly Command<ZoomPosition> _setZoomControlPositionCommand;
        private readonly ZoomControlSettings _settings = new ZoomControlSettings();
        private readonly IFittingDataManager _fittingDataManager;
        private readonly IToggleProgramProvider _toggleProgramProvider;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        #endregion

        #region constructors

        /// <summary>
        /// Handlers are registered before the first two refreshes, so a change arriving during
        /// construction is still handled by the event path.
        /// </summary>
        public ZoomControlService(IModifierManagerFactory modifierManagerFactory, IFittingDataManager fittingDataManager, IToggleProgramProvider toggleProgramProvider, IDefaultAnalyticsLogger analyticsLogger)
        {
            Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");

            _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");
            _toggleProgramProvider = Guard.ArgumentNotNull(toggleProgramProvider, "toggleProgramProvider");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            // The manager is bound to the active program, so FittingSideModifier follows whichever
            // program is currently active.
            _modifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IZoomControlModifier>();
            _setZoomControlPositionCommand = new Command<ZoomPosition>(SetZoomControlPositionCommandExecute, SetZoomControlPositionCommandCanExecute);

            RegisterEvents();
            UpdateSettings();
            UpdateSettingsZoomControlPrograms();
        }

        #endregion

        #region public function

        public IZoomControlSettings Settings
        {
            get { return _settings; }
        }

        public ICommand<ZoomPosition> SetZoomPositionCommand
        {
            get { return _setZoomControlPositionCommand; }
        }

        public event EventHandler SettingsUpdated;

        #endregion

        #region event functions

        /// <summary>
        /// All three modifier handlers do the same work: refresh the settings, then let the command
        /// re-evaluate CanExecute against the new availability and position list.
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
        /// Fitting data can change the fitting sides, and those sides decide which side's modifier
        /// is checked in IsZoomControlSupportedByProgram.
        /// </summary>
        private void OnFittingDataChanged(object sender, EventArgs<bool> e)
        {
            UpdateSettingsZoomControlPrograms();
        }

        private void OnToggleProgramsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateSettingsZoomControlPrograms();
        }

        #endregion

        #region private functions

        /// <summary>
        /// Validity needs both an available modifier and a valid value range, and the range's
        /// values are copied even when invalid. Update returns true if any one of validity,
        /// current, default or available positions changed, and only then is SettingsUpdated
        /// raised.
        /// </summary>
        private void UpdateSettings()
        {
            var modifier = _modifierManager.FittingSideModifier;

            if (_settings.Update(AreSettingsValid(modifier), modifier.ValueRange))
            {
                this.SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        private bool AreSettingsValid(IZoomControlModifier modifier)
        {
            return modifier.IsAvailable && modifier.ValueRange.IsValid;
        }

        /// <summary>
        /// The Where filter is lazy, so support is tested per program while
        /// UpdateZoomControlPrograms enumerates it.
        /// </summary>
        private void UpdateSettingsZoomControlPrograms()
        {
            var zoomControlPrograms = _toggleProgramProvider.TogglePrograms.Where(IsZoomControlSupportedByProgram);

            _settings.UpdateZoomControlPrograms(zoomControlPrograms);
        }

        /// <summary>
        /// With no fitting side, no program counts as supporting zoom. Otherwise the fitting sides
        /// are converted to an action side, and a program qualifies when its zoom modifier on that
        /// side offers at least one position; an empty range excludes it.
        /// </summary>
        private bool IsZoomControlSupportedByProgram(IModifiableProgram program)
        {
            var fittingSides = _fittingDataManager.FittingDescription.FittingSides;

            if (fittingSides == Sides.None)
            {
                return false;
            }

            var modifier = program.GetModifier<IZoomControlModifier>(fittingSides.ToActionSide().Value);

            return modifier.ValueRange.Range.Any();
        }

        private void RaiseCanExecuteChanged()
        {
            _setZoomControlPositionCommand.RaiseCanExecuteChanged();
        }

        private void RegisterEvents()
        {
            _modifierManager.ModifiersChanged += this.OnModifiersChanged;
            _modifierManager.ModifierUpdated += this.OnModifierUpdated;
            _modifierManager.ModifierIsAvailableChanged += this.OnModifierIsAvailableChanged;
            _toggleProgramProvider.TogglePrograms.CollectionChanged += OnToggleProgramsCollectionChanged;
            _fittingDataManager.FittingDataChanged += OnFittingDataChanged;
        }

        /// <summary>
        /// A position is accepted only if the modifier is available and the position is in the last
        /// copied range; for example, if that range lists two positions, any third position is
        /// refused.
        /// </summary>
        private bool SetZoomControlPositionCommandCanExecute(ZoomPosition zoomPosition)
        {
            return _modifierManager.FittingSideModifier.IsAvailable && Settings.AvailableZoomPositions.Contains(zoomPosition);
        }

        /// <summary>
        /// The adjustment is logged before the position is sent to the modifier, so the event is
        /// recorded whatever the outcome of the asynchronous call.
        /// </summary>
        private void SetZoomControlPositionCommandExecute(ZoomPosition zoomPosition)
        {
            LogZoomPositionAdjustment(zoomPosition);

            _modifierManager.FittingSideModifier.SetZoomPositionAsync(zoomPosition);
        }

        private void LogZoomPositionAdjustment(ZoomPosition zoomPosition)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.UserAdjustment,
                AnalyticEventAction.ZoomControl,
                AnalyticEventLabel.FromZoomPosition(zoomPosition),
                null);
        }

        #endregion
    }
}
