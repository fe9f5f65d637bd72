/*
 * Holds the cros balance values already converted into the display sign convention by
 * CrosBalanceService. Update replaces all values at once, raises a property notification for each
 * value that changed, and reports whether any did, including validity from the base class.
 */
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Implementation of <see cref="ICrosBalanceSettings"/>.
    /// </summary>
    public sealed class CrosBalanceSettings : ValidatableSettingsBase, ICrosBalanceSettings
    {
        /// <summary>
        /// All values are 0 until the first Update call.
        /// </summary>
        private int _minimum;
        private int _maximum;
        private int _current;
        private int _default;
        /// <summary>
        /// Holds the end position on the cros side, which is the modifier's minimum step after sign
        /// adjustment; the next field holds the hi-side end.
        /// </summary>
        private int _crosSideMaximum;
        private int _hiSideMaximum;

        public int Minimum
        {
            get { return _minimum; }
        }

        public int Maximum
        {
            get { return _maximum; }
        }

        public int Current
        {
            get { return _current; }
        }

        public int Default
        {
            get { return _default; }
        }

        public int CrosSideMaximum
        {
            get { return _crosSideMaximum; }
        }

        public int HiSideMaximum
        {
            get { return _hiSideMaximum; }
        }

        public bool Update(bool isValid, int minimum, int maximum, int current, int defaultPosition, int crosSideMaximum, int hiSideMaximum)
        {
            // The |= operator, unlike ||, makes every assignment and notification run even after
            // an earlier one reports a change.
            var hasChanged = false;

            // A change in validity alone also counts as a change.
            hasChanged |= UpdateIsValid(isValid);
            hasChanged |= ChangeAndNotify(ref _minimum, minimum, "Minimum");
            hasChanged |= ChangeAndNotify(ref _maximum, maximum, "Maximum");
            hasChanged |= ChangeAndNotify(ref _current, current, "Current");
            hasChanged |= ChangeAndNotify(ref _default, defaultPosition, "Default");
            hasChanged |= ChangeAndNotify(ref _crosSideMaximum, crosSideMaximum, "CrosSideMaximum");
            hasChanged |= ChangeAndNotify(ref _hiSideMaximum, hiSideMaximum, "HiSideMaximum");

            return hasChanged;
        }
    }
}
