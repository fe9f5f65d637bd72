/*
 * Passes demo-mode controls and the translation manager to the app settings page. The enable
 * command, the disable command and the settings all come directly from the demo service given to
 * the constructor.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.AppSettings
{
    public sealed class AppSettingsViewModel : ViewModelBase
    {
        private readonly ITranslationManager _translationManager;
        private readonly IDemoService _demoService;

        public AppSettingsViewModel(ITranslationManager translationManager, IDemoService demoService)
        {
            // Both dependencies are checked by Guard when the object is built, so the property
            // getters below can read them without checking again.
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _demoService = Guard.ArgumentNotNull(demoService, "demoService");
        }

        public ITranslationManager TranslationManager
        {
            get
            {
                return _translationManager;
            }
        }

        /// <summary>
        /// Returned from the service on each read, not cached, so the view always gets whatever
        /// command the service currently exposes.
        /// </summary>
        public ICommand EnableDemoModeCommand
        {
            get
            {
                return _demoService.EnableDemoCommand;
            }
        }

        public ICommand DisableDemoModeCommand
        {
            get
            {
                return _demoService.DisableDemoCommand;
            }
        }

        /// <summary>
        /// Lets the view read demo state directly from the service.
        /// </summary>
        public IDemoSettings DemoModeSettings
        {
            get
            {
                return _demoService.Settings;
            }
        }
    }
}
