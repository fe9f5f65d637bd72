/*
 * Picks the name shown for a streaming program: a descriptor's own non-empty name wins, otherwise
 * the translated text of its stream type is used, and a null name counts the same as an empty one.
 */
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;

namespace Norlebex.MobileApps.UserInterface.Common
{
    public static class StreamingProgramTranslationExtensions
    {
        public static string TranslatedProgramName(this IStreamingProgramDescriptor streamingProgramDescriptor,
            ITranslationManager translationManager)
        {
            return !string.IsNullOrEmpty(streamingProgramDescriptor.Name)
                ? streamingProgramDescriptor.Name
                : translationManager.TranslateEnum(streamingProgramDescriptor.StreamType);
        }
    }
}
