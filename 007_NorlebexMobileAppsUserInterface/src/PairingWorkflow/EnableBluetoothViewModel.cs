/*
 * Holds the translation manager for its view, checked at construction, and adds no state or
 * behaviour beyond ViewModelBase.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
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

        public ITranslationManager TranslationManager { get { return _translationManager; } }
    }
}
