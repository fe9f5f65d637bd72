/*
 * Stores the fitting summary values built by FittingSummaryService and exposes them read-only;
 * Update is the only way to change them, and each field notifies on its own when it changes.
 */
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class FittingSummarySettings : ValidatableSettingsBase, IFittingSummarySettings
    {
        private Sides _hearingInstrumentSides;
        private bool _areHearingInstrumentsIncompatible;
        private Sides _incompatibleSides;
        private bool _isCrosSystem;
        private Sides _crosSides;
        private PrivateLabel _privateLabelSideAgnostic;

        public Sides HearingInstrumentSides
        {
            get { return _hearingInstrumentSides; }
        }

        public bool AreHearingInstrumentsIncompatible
        {
            get { return _areHearingInstrumentsIncompatible; }
        }

        public Sides IncompatibleSides
        {
            get { return _incompatibleSides; }
        }

        public bool IsCrosSystem
        {
            get { return _isCrosSystem; }
        }

        public Sides CrosSides
        {
            get { return _crosSides; }
        }

        public PrivateLabel PrivateLabelSideAgnostic
        {
            get { return _privateLabelSideAgnostic; }
        }

        /// <summary>
        /// Returns true if validity or any field changed. Callers pass the full set each time, so
        /// the no-data case must pass explicit neutral values.
        /// </summary>
        public bool Update(bool isValid,
            Sides hearingInstrumentSides, bool areHearingInstrumentsIncompatible, Sides incompatibleSides,
            bool isCrosSystem, Sides crosSides, PrivateLabel privateLabelSideAgnostic)
        {
            var updated = false;

            // Non-short-circuit |= is used so every ChangeAndNotify still runs after an earlier
            // one has reported a change; with || the later fields would keep stale values.
            updated |= UpdateIsValid(isValid);

            updated |= ChangeAndNotify(ref _hearingInstrumentSides, hearingInstrumentSides, "HearingInstrumentSides");

            updated |= ChangeAndNotify(ref _areHearingInstrumentsIncompatible, areHearingInstrumentsIncompatible,
                "AreHearingInstrumentsIncompatible");

            updated |= ChangeAndNotify(ref _incompatibleSides, incompatibleSides, "IncompatibleSides");

            updated |= ChangeAndNotify(ref _isCrosSystem, isCrosSystem, "IsCrosSystem");

            updated |= ChangeAndNotify(ref _crosSides, crosSides, "CrosSides");

            // Example: if only the private label changes from Unknown to Elroto, updated stays
            // false until this line turns it true, and only that property notifies.
            updated |= ChangeAndNotify(ref _privateLabelSideAgnostic, privateLabelSideAgnostic, "PrivateLabelSideAgnostic");

            return updated;
        }
    }
}
