/*
 * View-model for the screen shown once an accessory is connected. It exposes the connected
 * product's ID, read from the streamer status settings, and gives the view the translation manager
 * and dialog service. It also lets the view end the pairing workflow through the shared workflow
 * state.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class AccessoryConnectedViewModel : ViewModelBase
    {
        private readonly ITranslationManager _translationManager;
        private readonly IPairingWorkflowState _pairingWorkflowState;
        private readonly IStreamerStatusSettings _streamerStatusSettings;
        private readonly IDialogService _dialogService;

        public AccessoryConnectedViewModel(ITranslationManager translationManager, IPairingWorkflowState pairingWorkflowState, IStreamerStatusService streamerStatusService, IDialogService dialogService)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _pairingWorkflowState = Guard.ArgumentNotNull(pairingWorkflowState, "pairingWorkflowState");
            // Only the service's Settings object is kept, not the service, so every ProductId read
            // goes through this captured settings instance.
            _streamerStatusSettings = Guard.ArgumentNotNull(streamerStatusService, "streamerStatusService").Settings;
            _dialogService = Guard.ArgumentNotNull(dialogService, "dialogService");
        }

        /// <summary>
        /// Read on each access, not cached, so it follows whatever ProductInfo the settings hold at
        /// that moment.
        /// </summary>
        public ProductId ProductId
        {
            get { return _streamerStatusSettings.ProductInfo.ProductId; }
        }

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        public IDialogService DialogService
        {
            get { return _dialogService; }
        }

        /// <summary>
        /// Ends the workflow on the shared state object, which PairingIntroductionViewModel also
        /// starts and ends.
        /// </summary>
        public void EndPairingWorkflow()
        {
            _pairingWorkflowState.EndWorkflow();
        }

    }
}
