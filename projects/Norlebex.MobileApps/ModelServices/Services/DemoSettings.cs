/*
 * Holds demo-mode state for DemoService: validity is set once in the constructor, and
 * IsDemoEnabled changes only through Update, which returns true only when the value actually
 * changed.
 */
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class DemoSettings : ValidatableSettingsBase, IDemoSettings
    {
        private bool _isDemoEnabled;

        public DemoSettings(bool isValid)
        {
            UpdateIsValid(isValid);
        }

        public bool IsDemoEnabled
        {
            get { return _isDemoEnabled; }
        }

        public bool Update(bool isDemoEnabled)
        {
            var updated = false;

            updated |= ChangeAndNotify(ref _isDemoEnabled, isDemoEnabled, "IsDemoEnabled");

            return updated;
        }
    }
}
