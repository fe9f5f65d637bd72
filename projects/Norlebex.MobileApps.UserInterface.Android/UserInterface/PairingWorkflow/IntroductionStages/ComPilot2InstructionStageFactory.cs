/*
 * Builds the three pairing instruction pages for one streamer model: switch on, enable pairing and
 * ready. Each page has a step image, a translated title and description, and an instruction
 * picture.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow.IntroductionStages
{
    /// <summary>
    /// ComPilot II pairing: switch on, start pairing, ready.
    /// </summary>
    public sealed class ComPilot2InstructionStageFactory : IInstructionStageFactory
    {
        private readonly ITranslationManager _translationManager;

        public ComPilot2InstructionStageFactory(ITranslationManager translationManager)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, nameof(translationManager));
        }

        public IList<IInstructionStage> CreateStages()
        {
            // A new list and new stages are created on each call, so the texts are translated anew
            // each time, and list order is page order. The step images are set here and do not
            // follow the StepNumber the pager adapter assigns, so the third page, numbered 3,
            // shows guide_4_active.
            return new List<IInstructionStage>
            {
                new InstructionStage(_translationManager, Resource.Drawable.guide_1_active,
                    LocalizationKeys.ComPilot2Instructions.TurnOn.Title, LocalizationKeys.ComPilot2Instructions.TurnOn.Description, Resource.Drawable.compilot2_turnon),
                new InstructionStage(_translationManager, Resource.Drawable.guide_2_active,
                    LocalizationKeys.ComPilot2Instructions.EnablePairing.Title, LocalizationKeys.ComPilot2Instructions.EnablePairing.Description, Resource.Drawable.compilot2_enablepairing),
                new InstructionStage(_translationManager, Resource.Drawable.guide_4_active,
                    LocalizationKeys.ComPilot2Instructions.Ready.Title, LocalizationKeys.ComPilot2Instructions.Ready.Description, Resource.Drawable.compilot2_readyformode)
            };
        }
    }
}
