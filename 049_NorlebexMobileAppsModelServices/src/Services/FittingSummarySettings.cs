namespace Norlebex.MobileApps.ModelServices.Services
{
    using Norlebex.MobileApps.Core.Audiological;
    using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
    using Norlebex.MobileApps.Core.Audiological.Shared.Common;

    /// <summary>
    /// Settings for the fitting summary.
    /// </summary>
    public sealed class FittingSummarySettings : ValidatableSettingsBase, IFittingSummarySettings
    {
        /// <summary>
        /// Each field keeps its default value (Sides default, false) until the first Update call.
        /// </summary>
        private Sides _hearingInstrumentSides;

        private bool _areHearingInstrumentsIncompatible;

        /// <summary>
        /// Kept as Sides.None unless the instruments are incompatible. The caller must keep this
        /// field consistent with _areHearingInstrumentsIncompatible.
        /// </summary>
        private Sides _incompatibleSides;

        private bool _isCrosSystem;

        /// <summary>
        /// Kept as Sides.None unless the fitting is a CROS system. The caller must keep this field
        /// consistent with _isCrosSystem.
        /// </summary>
        private Sides _crosSides;

        /// <summary>
        /// Gets the sides of the hearing instruments.
        /// </summary>
        public Sides HearingInstrumentSides
        {
            get { return _hearingInstrumentSides; }
        }

        /// <summary>
        /// Gets a value indicating whether the hearing instruments of the fitting are incompatible.
        /// </summary>
        public bool AreHearingInstrumentsIncompatible
        {
            get { return _areHearingInstrumentsIncompatible; }
        }

        /// <summary>
        /// Gets the incompatible sides. If no instruments are incompatible <see cref="Sides.None"/> is returned.
        /// </summary>
        public Sides IncompatibleSides
        {
            get { return _incompatibleSides; }
        }

        /// <summary>
        /// Gets a value indicating whether the fitting is a cros system.
        /// </summary>
        public bool IsCrosSystem
        {
            get { return _isCrosSystem; }
        }

        /// <summary>
        /// Gets the cros sides. If no cros instrument is in the fitting <see cref="Sides.None"/> is returned.
        /// </summary>
        public Sides CrosSides
        {
            get { return _crosSides; }
        }

        /// <summary>
        /// Update the settings.
        /// </summary>
        /// <param name="isValid">If set to <c>true</c> the setting are considered to be valid.</param>
        /// <param name="hearingInstrumentSides">The sides of the hearing instruments.</param>
        /// <param name="areHearingInstrumentsIncompatible">if set to <c>true</c> the hearing instruments are incompatible.</param>
        /// <param name="incompatibleSides">The incompatible sides. If no instruments are incompatible <see cref="Sides.None"/> must be provided.</param>
        /// <param name="isCrosSystem">if set to <c>true</c> the system is a cros system.</param>
        /// <param name="crosSides">The cros sides. If no cros instrument is in the fitting <see cref="Sides.None"/> must be provided.</param>
        /// <returns><c>true</c> if at least one property has been changed, <c>false</c> otherwise</returns>
        public bool Update(bool isValid, Sides hearingInstrumentSides, bool areHearingInstrumentsIncompatible, Sides incompatibleSides, bool isCrosSystem, Sides crosSides)
        {
            // Every setter runs, because |= does not short-circuit. Each changed property raises
            // its own notification, even after an earlier one has already changed.
            var isChanged = false;
            // Validity is updated first so listeners see the new validity before the property
            // values that depend on it.
            isChanged |= UpdateIsValid(isValid);
            isChanged |= ChangeAndNotify(ref _hearingInstrumentSides, hearingInstrumentSides, "HearingInstrumentSides");
            isChanged |= ChangeAndNotify(ref _areHearingInstrumentsIncompatible, areHearingInstrumentsIncompatible, "AreHearingInstrumentsIncompatible");
            isChanged |= ChangeAndNotify(ref _incompatibleSides, incompatibleSides, "IncompatibleSides");
            isChanged |= ChangeAndNotify(ref _isCrosSystem, isCrosSystem, "IsCrosSystem");
            isChanged |= ChangeAndNotify(ref _crosSides, crosSides, "CrosSides");
            return isChanged;
        }
    }
}
