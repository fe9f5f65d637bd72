/*
 * View-model for the screen asking the user to enable Bluetooth, holding only the translation
 * manager for the view. It adds no state or Start and Stop behaviour of its own to ViewModelBase.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class EnableBluetoothViewModel : ViewModelBase
    {
        private readonly ITranslationManager _translationManager;

        public EnableBluetoothViewModel(ITranslationManager translationManager)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }
    }
}
