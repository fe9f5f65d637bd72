/*
 * Gives the help view the translation manager, which is checked at construction; it adds no state
 * or behaviour beyond what ViewModelBase provides.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Help
{
    public sealed class HelpViewModel : ViewModelBase
    {
        private readonly ITranslationManager _translationManager;
        
        public HelpViewModel(ITranslationManager translationManager)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");            
        }

        public ITranslationManager TranslationManager { get { return _translationManager; } }
    }
}
