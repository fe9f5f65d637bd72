/*
 * One resource source that translates a key for a given culture and exposes the ResourceManager it
 * reads from.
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
