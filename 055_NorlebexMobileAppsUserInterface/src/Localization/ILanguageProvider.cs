using System.Collections.Generic;
using System.Globalization;

namespace Norlebex.MobileApps.UserInterface.Localization
{
    /// <summary>
    /// An interface to fetch the cultures supported by the application.
    /// </summary>
    public interface ILanguageProvider
    {
        /// <summary>
        /// Gets the languages that the application is ready to use.
        /// </summary>
        IEnumerable<CultureInfo> AvailableLanguages { get; }
    }
}
