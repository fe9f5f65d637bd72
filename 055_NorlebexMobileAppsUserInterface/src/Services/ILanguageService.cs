using System.Globalization;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Core.Presentation.Commands;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// Service dedicated to manage the languages.
    /// </summary>
    public interface ILanguageService : ISettingsService<ILanguageSettings>
    {
        /// <summary>
        /// Gets the command to set the active language.
        /// </summary>
        ICommand<CultureInfo> SetApplicationLanguageCommand { get; }

        /// <summary>
        /// Try to match the given language code with one of the list of available languages.
        /// </summary>
        /// <param name="languageCode">The language code as specified by <see cref="CultureInfo.Name"/>.</param>
        /// <returns>The <see cref="CultureInfo"/> if a match was found, <c>null</c> otherwise.</returns>
        CultureInfo TryGetAvailableLanguage(string languageCode);
    }
}
