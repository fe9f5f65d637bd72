/*
 * Holds the CROS balance range, the current and default positions and both side ends as read-only
 * integers, plus a validity flag from ValidatableSettingsBase. Update replaces all of them in one
 * call and reports whether any of them changed.
 */
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.ModelServices.Services;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class CrosBalanceSettings : ValidatableSettingsBase, ICrosBalanceSettings
    {
        private int _minimum;
        private int _maximum;
        private int _current;
        private int _default;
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

        /// <summary>
        /// Values are stored as given, in whatever scale the caller uses. No ordering between
        /// minimum, maximum and current is checked.
        /// </summary>
        public bool Update(bool isValid, int minimum, int maximum, int current, int defaultPosition, int crosSideMaximum, int hiSideMaximum)
        {
            var settingsWereUpdated = false;

            // Uses |= without short-circuiting so every field is compared and stored even after an
            // earlier one changed; the result is true if at least one field differed.
            settingsWereUpdated |= UpdateIsValid(isValid);
            settingsWereUpdated |= ChangeAndNotify(ref _minimum, minimum, "Minimum");
            settingsWereUpdated |= ChangeAndNotify(ref _maximum, maximum, "Maximum");
            settingsWereUpdated |= ChangeAndNotify(ref _current, current, "Current");
            settingsWereUpdated |= ChangeAndNotify(ref _default, defaultPosition, "Default");
            settingsWereUpdated |= ChangeAndNotify(ref _crosSideMaximum, crosSideMaximum, "CrosSideMaximum");
            settingsWereUpdated |= ChangeAndNotify(ref _hiSideMaximum, hiSideMaximum, "HiSideMaximum");

            return settingsWereUpdated;
        }
    }
}
