/*
 * Keeps a summary of the current hearing-instrument fitting in FittingSummarySettings and raises
 * SettingsUpdated when any of it changes. The summary is rebuilt from the fitting data manager at
 * construction and on every FittingDataChanged event, ignoring the event's bool argument. Without
 * fitting data everything resets to neutral values and the summary becomes invalid; with data each
 * field is derived from the fitting description and the per-instrument descriptions.
 */
using System;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class FittingSummaryService : IFittingSummaryService
    {
        private readonly IFittingDataManager _fittingDataManager;
        private readonly FittingSummarySettings _settings = new FittingSummarySettings();

        public FittingSummaryService(IFittingDataManager fittingDataManager)
        {
            _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");

            _fittingDataManager.FittingDataChanged += OnFittingDataChanged;

            // Fill the summary now so Settings is meaningful before the first FittingDataChanged.
            UpdateSettings();
        }

        public IFittingSummarySettings Settings
        {
            get { return _settings; }
        }

        public event EventHandler SettingsUpdated;

        private void OnFittingDataChanged(object sender, EventArgs<bool> e)
        {
            UpdateSettings();
        }

        private void UpdateSettings()
        {
            bool updated;

            // The getters below read FittingDescription, so they are only called once
            // HasFittingData is true.
            if (!_fittingDataManager.HasFittingData)
            {
                updated = _settings.Update(false, Sides.None, false, Sides.None, false, Sides.None, PrivateLabel.Unknown);
            }
            else
            {
                updated = _settings.Update(
                    true, GetHearingInstrumentSides(), GetAreHearingInstrumentsIncompatible(),
                    GetIncompatibleSides(), GetIsCrosSystem(), GetCrosSides(), GetPrivatLabelSideAgnostic());
            }

            // SettingsUpdated fires once per rebuild, however many fields changed, and not at all
            // when nothing did.
            if (updated)
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        private Sides GetHearingInstrumentSides()
        {
            return _fittingDataManager.FittingDescription.FittingSides;
        }

        private bool GetAreHearingInstrumentsIncompatible()
        {
            // Tests the same assignment type as GetIncompatibleSides, so this flag and that side
            // are derived consistently within one update.
            return _fittingDataManager.FittingDescription.HiAssignmentType == HiAssignmentType.Incompatible;
        }

        /// <summary>
        /// Only an Incompatible assignment reports a side: the one opposite the fitted sides, as
        /// given by OtherSide; other assignment types report None.
        /// </summary>
        private Sides GetIncompatibleSides()
        {
            if (_fittingDataManager.FittingDescription.HiAssignmentType == HiAssignmentType.Incompatible)
            {
                return _fittingDataManager.FittingDescription.FittingSides.OtherSide();
            }

            return Sides.None;
        }

        private bool GetIsCrosSystem()
        {
            return _fittingDataManager.FittingDescription.HiAssignmentType == HiAssignmentType.Cros;
        }

        /// <summary>
        /// Mirrors GetIncompatibleSides for a Cros assignment: OtherSide of the fitted sides,
        /// otherwise None. The two cannot both be set, since the assignment type holds one value.
        /// </summary>
        private Sides GetCrosSides()
        {
            if (_fittingDataManager.FittingDescription.HiAssignmentType == HiAssignmentType.Cros)
            {
                return _fittingDataManager.FittingDescription.FittingSides.OtherSide();
            }
            return Sides.None;
        }

        private PrivateLabel GetPrivatLabelSideAgnostic()
        {
            // All returns true for an empty sequence, so no descriptions yields Elroto.
            if (_fittingDataManager.HiFittingDescriptions.All(l => l.PrivateLabel == PrivateLabel.Elroto))
            {
                return PrivateLabel.Elroto;
            }

            // Otherwise the first label that is neither Unknown nor Elroto wins, so a mixed pair
            // reports the other brand; with no such label the result is Unknown.
            var description = _fittingDataManager.HiFittingDescriptions.FirstOrDefault(d => d.PrivateLabel != PrivateLabel.Unknown && d.PrivateLabel != PrivateLabel.Elroto);
            return description != null ? description.PrivateLabel : PrivateLabel.Unknown;
        }
    }
}
