/*
 * Contract for translating a plain key or an enum value into a culture chosen by the caller rather
 * than the current language.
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
