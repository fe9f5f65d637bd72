/*
 * Lists the translation variants for which a localization key can be requested for an enum value.
 */
namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public enum EnumTranslationType
    {
        Normal = 0,
        Description = 1,
        Short = 2,
        DescriptionTitle = 3
    }
}
