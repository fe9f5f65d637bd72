/*
 * Gives the settings view pass-through access to the translation manager, the app version
 * settings, and demo mode's enable and disable commands and settings. It also offers one call that
 * ends the pairing workflow. The view model keeps no state beyond the four service references, and
 * each one is passed through `ArgumentNotNull` in the constructor. Every property reads its
 * service on each access, so the view sees whatever object the service holds at that moment.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Commands;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.PairingWorkflow;

namespace Norlebex.MobileApps.UserInterface.Settings
{
    public sealed class SettingsViewModel : ViewModelBase
    {
        private readonly ITranslationManager _translationManager;
        private readonly IDemoService _demoService;
        private readonly IAppVersionService _appVersionService;
        private readonly IPairingWorkflowState _pairingWorkflowState;

        public SettingsViewModel(IDemoService demoService, ITranslationManager translationManager, IAppVersionService appVersionService,
            IPairingWorkflowState pairingWorkflowState)
        {
            _demoService = demoService.ArgumentNotNull(nameof(demoService));
            _translationManager = translationManager.ArgumentNotNull(nameof(translationManager));
            _appVersionService = appVersionService.ArgumentNotNull(nameof(appVersionService));
            _pairingWorkflowState = pairingWorkflowState.ArgumentNotNull(nameof(pairingWorkflowState));
        }

        public ITranslationManager TranslationManager { get { return _translationManager; } }

        /// <summary>
        /// The property is not cached, so if the service swaps its `Settings` object, the next read
        /// returns the new one.
        /// </summary>
        public IAppVersionSettings AppVersionSettings { get { return _appVersionService.Settings; } }

        public ICommand EnableDemoModeCommand { get { return _demoService.EnableDemoCommand; } }

        public ICommand DisableDemoModeCommand { get { return _demoService.DisableDemoCommand; } }

        public IDemoSettings DemoModeSettings { get { return _demoService.Settings; } }

        /// <summary>
        /// Delegates straight to the shared `IPairingWorkflowState`, so the effect reaches every
        /// holder of that same state object, not just this view model.
        /// </summary>
        public void EndPairingWorkflow()
        {
            _pairingWorkflowState.EndWorkflow();
        }
    }
}
