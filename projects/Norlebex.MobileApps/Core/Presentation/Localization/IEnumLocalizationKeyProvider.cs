/*
 * Maps an enum value, translation type and optional alternative meaning to a resource key.
 */
namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public interface IEnumLocalizationKeyProvider
    {
        string GetEnumValueLocalizationKey(object enumValue, EnumTranslationType translationType, string alternativeMeaning = null);
    }
}
