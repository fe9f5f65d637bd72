/*
 * Provides one NanoCom instruction step for the pairing introduction. It supplies fixed drawable
 * ids for the step badge and the instruction picture, plus a title and description translated
 * through the injected ITranslationManager.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow.IntroductionStages
{
    public sealed class NanoComInstructionReadyStage : IInstructionStage
    {
        private readonly ITranslationManager _translationManager;
        private string _title;
        private string _description;

        public NanoComInstructionReadyStage(ITranslationManager translationManager)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, nameof(translationManager));
            // Labels are translated once here, so they keep the language in effect at
            // construction; a language change needs a new instance.
            TranslateLabels();
        }

        #region IInstructionStage implementation

        /// <summary>
        /// Left for the caller to assign; this class never sets it.
        /// </summary>
        public int    StepNumber       { get; set; }
        public int    StepNumberImage  { get { return Resource.Drawable.guide_4_active; } }
        public string Title            { get { return _title; } }
        public string Description      { get { return _description; } }
        public int    InstructionImage { get { return Resource.Drawable.nanocom_readyformode; } }

        #endregion

        private void TranslateLabels()
        {
            _title       = _translationManager.Translate(LocalizationKeys.NanoComInstructions.Ready.Title);
            _description = _translationManager.Translate(LocalizationKeys.NanoComInstructions.Ready.Description);
        }
    }
}
