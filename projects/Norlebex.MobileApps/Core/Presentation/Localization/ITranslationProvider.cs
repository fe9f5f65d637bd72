/*
 * Key and enum lookups for an explicitly given culture rather than the current language.
 */
using System.Globalization;

namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public interface ITranslationProvider
    {
        string TranslateByCulture(string translationKey, CultureInfo cultureInfo);
        string TranslateEnumByCulture(CultureInfo cultureInfo, object enumValue, EnumTranslationType translationType, string alternativeMeaning = null);
    }
}
