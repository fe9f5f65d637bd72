/*
 * Holds the available languages and a validity flag for the language service, and reports through
 * Update whether either one changed.
 */
using System.Collections.Generic;
using System.Globalization;
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public sealed class LanguageSettings : ValidatableSettingsBase, ILanguageSettings
    {
        private IEnumerable<CultureInfo> _availableLanguages;

        public LanguageSettings()
        {
        }

        public IEnumerable<CultureInfo> AvailableLanguages
        {
            get { return _availableLanguages; }
        }

        public bool Update(bool isValid, IEnumerable<CultureInfo> availableLanguages)
        {
            bool wasUpdated = false;
            // The non-short-circuit |= runs both updates every time, so the language list is
            // applied even when the validity flag has already changed.
            wasUpdated |= UpdateIsValid(isValid);
            wasUpdated |= ChangeAndNotify(ref _availableLanguages, availableLanguages, "AvailableLanguages");
            return wasUpdated;
        }
    }
}
