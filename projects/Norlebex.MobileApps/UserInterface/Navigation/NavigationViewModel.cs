/*
 * Exposes the translation manager to the navigation view; unlike the other view models here the
 * class is not sealed, so it can be derived from.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Navigation
{
    public class NavigationViewModel : ViewModelBase
    {
        private readonly ITranslationManager _translationManager;

        public NavigationViewModel(ITranslationManager translationManager)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");            
        }

        public ITranslationManager TranslationManager { get { return _translationManager; } }
    }
}
