using System.Collections.Generic;
using System.Globalization;

namespace Norlebex.MobileApps.UserInterface.Localization
{
    /// <summary>
    /// It provides languages which are supported by an application.
    /// </summary>
    public interface ILanguageProvider
    {
        /// <summary>
        /// Retrieves a list of supported languages. 
        /// </summary>
        IEnumerable<CultureInfo> AvailableLanguages { get; }
    }
}
