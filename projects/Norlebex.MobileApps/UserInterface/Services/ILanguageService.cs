using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// Expose settings represented by the ILanguageSettings providing logic to change application language.
    /// </summary>
    public interface ILanguageService : ISettingsService<ILanguageSettings>
    {
        /// <summary>
        /// A cultureInfo is expected as command parameter.
        /// This culture info must be part of Settings.AvailableLanguages.
        /// </summary>
        ICommand<CultureInfo> SetApplicationLanguageCommand { get; }

        /// <summary>
        /// Returns a culture info matching the specified language code from Settings.AvailableLanguages.
        /// null if no matching culture info can be found in Settings.AvailableLanguages.
        /// </summary>
        /// <param name="languageCode">A two digit language code (<see cref="http://msdn.microsoft.com/en-us/library/ee825488.aspx"/>).</param>
        /// <returns><see cref="CultureInfo"/> for the specified language.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "return", Justification = "half of the specification.")]
        CultureInfo TryGetAvailableLanguage(string languageCode);
    }
}
