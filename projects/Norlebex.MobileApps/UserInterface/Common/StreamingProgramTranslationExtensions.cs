/*
 * Gives a streaming program descriptor a display name: its own name when that is non-empty,
 * otherwise a translation of its stream type in small title case with no spaces.
 */
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;

namespace Norlebex.MobileApps.UserInterface.Common
{
    public static class StreamingProgramTranslationExtensions
    {
        public static string TranslatedProgramName(this IStreamingProgramDescriptor streamingProgramDescriptor, ITranslationManager translationManager, PrivateLabel privateLabel)
        {
            // A null or empty name falls through to the translated stream type, so a name set on
            // the descriptor always takes precedence.
            if (!string.IsNullOrEmpty(streamingProgramDescriptor.Name))
            {
                return streamingProgramDescriptor.Name;
            }

            var alternativeMeaningKey = GetAlternativeMeaningKey(privateLabel);
            return translationManager.TranslateEnum(streamingProgramDescriptor.StreamType, EnumTranslationType.SmallTitleCaseNoSpaces, alternativeMeaningKey);
        }

        private static string GetAlternativeMeaningKey(PrivateLabel privateLabel)
        {
            return null;
        }
    }
}
