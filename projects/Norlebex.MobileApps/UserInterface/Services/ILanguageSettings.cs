/*
 * Declares validatable, change-notifying settings that list the cultures the language service may
 * switch to.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// Settings expected by the <see cref="ILanguageService"/>.
    /// </summary>
    public interface ILanguageSettings : IValidatableSettings, INotifyPropertyChanged
    {
        /// <summary>
        /// TryGetAvailableLanguage returns null when no culture here matches.
        /// </summary>
        IEnumerable<CultureInfo> AvailableLanguages { get; }
    }
}
