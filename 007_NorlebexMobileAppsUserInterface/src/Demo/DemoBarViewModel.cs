/*
 * Exposes demo settings and the translation manager to the demo bar view, and stores no settings
 * of its own beyond the injected services.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;

namespace Norlebex.MobileApps.UserInterface.Demo
{
    public sealed class DemoBarViewModel
    {
        private readonly IDemoService _demoService;
        private readonly ITranslationManager _translationManager;

        public DemoBarViewModel(IDemoService demoService,
                                ITranslationManager translationManager)
        {
            _demoService = Guard.ArgumentNotNull(demoService, "demoService");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        /// <summary>
        /// Reads through to the demo service on every access, so if the service's Settings object
        /// is replaced, the new one shows up here.
        /// </summary>
        public IDemoSettings DemoSettings { get { return _demoService.Settings; } } 

        public ITranslationManager TranslationManager { get { return _translationManager; } }
    }
}
