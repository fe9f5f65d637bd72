/*
 * Builds the pairing instruction pages for a second streamer model. Switch on and enable pairing
 * are plain InstructionStage pages, followed by a ready page of its own stage type that is built
 * from the translation manager alone.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow.IntroductionStages
{
    /// <summary>
    /// NanoCom pairing: switch on, start pairing, ready.
    /// </summary>
    public sealed class NanoComInstructionStageFactory : IInstructionStageFactory
    {
        private readonly ITranslationManager _translationManager;

        public NanoComInstructionStageFactory(ITranslationManager translationManager)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, nameof(translationManager));
        }

        public IList<IInstructionStage> CreateStages()
        {
            // New stages are created on each call. The first title uses the TurnOn.Title.Android
            // key rather than a plain title key. The step images here are independent of the
            // numbers the pager adapter assigns.
            return new List<IInstructionStage>
            {
                new InstructionStage(_translationManager, Resource.Drawable.guide_1_active,
                    LocalizationKeys.NanoComInstructions.TurnOn.Title.Android, LocalizationKeys.NanoComInstructions.TurnOn.Description, Resource.Drawable.nanocom_turnon),
                new InstructionStage(_translationManager, Resource.Drawable.guide_2_active,
                    LocalizationKeys.NanoComInstructions.EnablePairing.Title, LocalizationKeys.NanoComInstructions.EnablePairing.Description, Resource.Drawable.nanocom_enablepairing),
                new NanoComInstructionReadyStage(_translationManager)
            };
        }
    }
}
