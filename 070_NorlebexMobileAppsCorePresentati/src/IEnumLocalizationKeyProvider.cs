/*
 * Contract that turns an enum value and a translation variant, optionally narrowed by an
 * alternative meaning, into a resource key.
 */
namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public interface IEnumLocalizationKeyProvider
    {
        string GetEnumValueLocalizationKey(object enumValue, EnumTranslationType translationType, string alternativeMeaning = null);
    }
}
