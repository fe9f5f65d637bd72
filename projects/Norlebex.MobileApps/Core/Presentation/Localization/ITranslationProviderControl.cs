/*
 * Looks up one key in a given culture from a single ResourceManager, which it exposes.
 */
using System.Globalization;
using System.Resources;

namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public interface ITranslationProviderControl
    {
        string TranslateByCulture(string translationKey, CultureInfo cultureInfo);
        ResourceManager ResourceManager { get; }

    }
}
