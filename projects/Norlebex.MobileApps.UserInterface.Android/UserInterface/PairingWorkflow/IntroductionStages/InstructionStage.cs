/*
 * Holds one instruction page's content. The step image and instruction picture are drawable ids
 * kept as given, while the title and description are translated from their keys in the
 * constructor.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow.IntroductionStages
{
    /// <summary>
    /// A pairing instruction page given by its translation keys and images. Text is translated once on construction.
    /// </summary>
    public sealed class InstructionStage : IInstructionStage
    {
        private readonly int _stepNumberImage;
        private readonly string _title;
        private readonly string _description;
        private readonly int _instructionImage;

        public InstructionStage(ITranslationManager translationManager, int stepNumberImage, string titleKey, string descriptionKey, int instructionImage)
        {
            Guard.ArgumentNotNull(translationManager, nameof(translationManager));

            _stepNumberImage = stepNumberImage;
            // The text is translated once here, so a later language change does not alter an
            // existing stage; a new stage must be built to pick it up.
            _title = translationManager.Translate(titleKey);
            _description = translationManager.Translate(descriptionKey);
            _instructionImage = instructionImage;
        }

        /// <summary>
        /// This is the only writable member; InstructionFragmentAdapter sets it from the page
        /// position.
        /// </summary>
        public int    StepNumber       { get; set; }
        public int    StepNumberImage  { get { return _stepNumberImage; } }
        public string Title            { get { return _title; } }
        public string Description      { get { return _description; } }
        public int    InstructionImage { get { return _instructionImage; } }
    }
}
