using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;

namespace Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl
{
    /// <summary>
    /// This class is used on all general wizard activities to inject their <see cref="ITranslationManager"/>.
    /// </summary>
    public sealed class ActivityBaseViewModel
    {
        private readonly ITranslationManager _translationManager;

        /// <summary>
        /// Only carries the translation manager, which must not be null.
        /// </summary>
        public ActivityBaseViewModel(ITranslationManager translationManager)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        /// <summary>
        /// Gets the translation manager.
        /// </summary>
        /// <value>
        /// The translation manager.
        /// </value>
        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }
    }
}
