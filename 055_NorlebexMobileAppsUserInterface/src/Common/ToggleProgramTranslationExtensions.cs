/*
 * Builds the display name for a toggle program, preferring its own name and otherwise combining
 * the translated program type with its instance identifier through a translated format string.
 */
using System.Globalization;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.UserInterface.Common
{
    public static class ToggleProgramTranslationExtensions
    {
        private const string ProgramNameFormatStringTranslationKey = "ProgramSelection.MultipleInstances.FormatString";

        public static string TranslatedProgramName(this IToggleProgramDescriptor toggleProgramDescriptor,
            ITranslationManager translationManager)
        {
            // Return custom descriptor name if it exists
            if (!string.IsNullOrEmpty(toggleProgramDescriptor.Name))
            {
                return toggleProgramDescriptor.Name;
            }

            // Build descriptor name as "translated program name" or "translated program name n" where n is instance identifier
            var programName = translationManager.TranslateEnum(toggleProgramDescriptor.ProgramType);
            // Identifier 0 yields the bare translated type with no number appended.
            if (toggleProgramDescriptor.ProgramInstanceIdentifier == 0)
            {
                return programName;
            }
            else
            {
                var formatString = translationManager.Translate(ProgramNameFormatStringTranslationKey);
                // Argument 0 is the translated type and argument 1 the identifier, formatted with
                // the invariant culture; a translated pattern of "{0} {1}" with identifier 2 gives
                // the translated name followed by " 2".
                return string.Format(CultureInfo.InvariantCulture, formatString, programName, toggleProgramDescriptor.ProgramInstanceIdentifier);
            }
        }
    }
}
