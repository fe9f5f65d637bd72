/*
 * Chooses which variant of an enum value's text to look up.
 */
namespace Norlebex.MobileApps.Core.Presentation.Localization
{
    public enum EnumTranslationType
    {
        Normal,
        Description,
        Short,
        DescriptionTitle,
        Title,
        AllUpper,
        Full,
        SmallTitleCaseNoSpaces,
        /// <summary>
        /// Aliases Short with the same underlying value, so the two compare equal.
        /// </summary>
        ShortDescription = Short,
    }
}
