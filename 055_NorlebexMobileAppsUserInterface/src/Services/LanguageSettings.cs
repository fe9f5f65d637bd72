/*
 * Holds the list of available languages together with a validity flag, and reports whether an
 * update changed either.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public sealed class LanguageSettings : ValidatableSettingsBase, ILanguageSettings
    {

        public LanguageSettings()
        { }

        public IEnumerable<System.Globalization.CultureInfo> AvailableLanguages
        {
            get { return _availableLanguages; }
        }

        public bool Update(bool isValid, IEnumerable<System.Globalization.CultureInfo> availableLanguages)
        {
            var updated = false;
            updated |= UpdateIsValid(isValid);
            // Compound |= runs both updates unconditionally, so ChangeAndNotify still runs even
            // when the validity change has already set updated to true.
            updated |= ChangeAndNotify(ref _availableLanguages, availableLanguages, "AvailableLanguages");

            return updated;
        }
        
        private IEnumerable<System.Globalization.CultureInfo> _availableLanguages;

    }
}
