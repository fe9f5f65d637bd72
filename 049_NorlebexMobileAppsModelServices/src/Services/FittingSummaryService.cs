/*
 * Keeps one FittingSummarySettings object in step with the fitting data manager. The constructor
 * subscribes to FittingDataChanged and computes the settings once, and every later change
 * recomputes them. Without fitting data all values are reset to invalid, false and Sides.None;
 * otherwise each value is read from the current fitting description. SettingsUpdated is raised
 * only when the settings report that something changed, so a repeated identical change stays
 * silent.
 */
namespace Norlebex.MobileApps.ModelServices.Services
{
    using System;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Audiological;
    using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
    using Norlebex.MobileApps.Core.Audiological.Shared.Common;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.Core.Presentation.Commands;
    using Norlebex.MobileApps.Model;
    using Norlebex.MobileApps.Model.Fitting;

    /// <summary>
    ///  Provides information about a fitting for displaying the fitting summary.
    /// </summary>
    public sealed class FittingSummaryService : IFittingSummaryService
    {
        private readonly IFittingDataManager _fittingDataManager;
        /// <summary>
        /// Created once and changed in place, so the Settings property always hands out this same
        /// instance.
        /// </summary>
        private readonly FittingSummarySettings _settings = new FittingSummarySettings();

        /// <summary>
        /// Initializes a new instance of the <see cref="FittingSummaryService"/> class.
        /// </summary>
        /// <param name="fittingDataManager">The fitting data manager on which the summary is based.</param>
        public FittingSummaryService(IFittingDataManager fittingDataManager)
        {
            _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");
            _fittingDataManager.FittingDataChanged += OnFittingDataChanged;
            // Runs after subscribing, so the settings already reflect any fitting data present at
            // construction.
            UpdateSettings();
        }

        /// <summary>
        /// Occurs when the settings has been updated.
        /// </summary>
        public event EventHandler SettingsUpdated;

        /// <summary>
        /// Gets the settings.
        /// </summary>
        public IFittingSummarySettings Settings
        {
            get
            {
                return _settings;
            }
        }

        private void OnFittingDataChanged(object sender, EventArgs<bool> e)
        {
            UpdateSettings();
        }

        private void UpdateSettings()
        {
            bool hasSettingsChanged;
            if (!_fittingDataManager.HasFittingData)
            {
                hasSettingsChanged = _settings.Update(false, Sides.None, false, Sides.None, false, Sides.None);
            }
            else
            {
                // The getters all read FittingDescription and are reached only after
                // HasFittingData was true.
                hasSettingsChanged = _settings.Update(
                    true, 
                    GetHearingInstrumentSides(), 
                    GetAreHearingInstrumentsIncompatible(), 
                    GetIncompatibleSides(), 
                    GetIsCrosSystem(), 
                    GetCrosSides());
            }

            // Update combines the change results of every property, so this is true if any single
            // value differed.
            if (hasSettingsChanged)
            {
                // settings have changed, notify
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        private Sides GetHearingInstrumentSides()
        {
            return _fittingDataManager.FittingDescription.FittingSides;
        }

        private bool GetAreHearingInstrumentsIncompatible()
        {
            return _fittingDataManager.FittingDescription.HiAssignmentType == HiAssignmentType.Incompatible;
        }

        /// <summary>
        /// The incompatible instrument is taken to be on the opposite side of the fitted sides, via
        /// OtherSide.
        /// </summary>
        private Sides GetIncompatibleSides()
        {
            if (_fittingDataManager.FittingDescription.HiAssignmentType == HiAssignmentType.Incompatible)
            {
                return _fittingDataManager.FittingDescription.FittingSides.OtherSide();
            }

            return Sides.None;
        }

        /// <summary>
        /// Since one HiAssignmentType value can't be both Cros and Incompatible, at most one of the
        /// two flags and side pairs is set at a time.
        /// </summary>
        private bool GetIsCrosSystem()
        {
            return _fittingDataManager.FittingDescription.HiAssignmentType == HiAssignmentType.Cros;
        }

        private Sides GetCrosSides()
        {
            if (_fittingDataManager.FittingDescription.HiAssignmentType == HiAssignmentType.Cros)
            {
                return _fittingDataManager.FittingDescription.FittingSides.OtherSide();
            }

            return Sides.None;
        }
    }
}
