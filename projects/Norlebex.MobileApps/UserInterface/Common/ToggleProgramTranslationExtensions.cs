/*
 * Builds display names for toggle programs. A non-empty descriptor name wins; otherwise the
 * program type is translated with a label-specific alternative meaning, and a nonzero instance
 * identifier is added through a translated format string.
 */
using System.Globalization;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.UserInterface.Common
{
    public static class ToggleProgramTranslationExtensions
    {
        /// <summary>
        /// Translation key of the format string that combines a program name with its instance
        /// identifier.
        /// </summary>
        private const string ProgramNameFormatStringTranslationKey = "ProgramSelection.MultipleInstances.FormatString";
        private const string AlrezaAlternativeMeaning = "Alreza";

        /// <summary>
        /// A non-empty descriptor name is returned unchanged; otherwise the program type is
        /// translated, with brand wording for the Alreza label.
        /// </summary>
        public static string TranslatedProgramName(this IToggleProgramDescriptor toggleProgramDescriptor, ITranslationManager translationManager, PrivateLabel privateLabel)
        {
            if (!string.IsNullOrEmpty(toggleProgramDescriptor.Name))
            {
                return toggleProgramDescriptor.Name;
            }

            var alternativeMeaningKey = GetAlternativeMeaningKey(privateLabel);
            var name = translationManager.TranslateEnum(toggleProgramDescriptor.ProgramType, EnumTranslationType.SmallTitleCaseNoSpaces, alternativeMeaningKey);
            // An identifier of 0 returns the bare translated name; any other value, such as 2,
            // goes through the format string.
            if (toggleProgramDescriptor.ProgramInstanceIdentifier == 0)
            {
                return name;
            }

            // The translated format receives the name as argument {0} and the identifier as
            // argument {1}. Invariant culture keeps the formatting of these values independent of
            // the device locale.
            var programNameFormat = translationManager.Translate(ProgramNameFormatStringTranslationKey);
            return string.Format(CultureInfo.InvariantCulture, programNameFormat, name, toggleProgramDescriptor.ProgramInstanceIdentifier);
        }

        /// <summary>
        /// Labels other than Alreza get a null key and so the default translation.
        /// </summary>
        private static string GetAlternativeMeaningKey(PrivateLabel privateLabel)
        {
            switch (privateLabel)
            {
                case PrivateLabel.Alreza:
                    return AlrezaAlternativeMeaning;
                default:
                    return null;
            }
        }
    }
}
