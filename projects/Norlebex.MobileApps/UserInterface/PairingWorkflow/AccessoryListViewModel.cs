/*
 * View-model for the accessory list screen that only hands the view its translation manager. It
 * keeps no other state, and its Start and Stop behaviour is inherited unchanged from
 * ViewModelBase.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.Services;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class AccessoryListViewModel : ViewModelBase
    {
        private readonly ITranslationManager _translationManager;
        public AccessoryListViewModel(ITranslationManager translationManager)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }
    }
}
