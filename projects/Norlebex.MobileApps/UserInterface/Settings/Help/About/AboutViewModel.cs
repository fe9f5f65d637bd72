/*
 * Backs the about screen. It exposes the translation manager and the current app version settings
 * to the view, and logs the about screen to analytics when started.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.About
{
    public sealed class AboutViewModel : ViewModelBase
    {
        readonly ITranslationManager _translationManager;
        readonly IAppVersionService _appVersionService;
        readonly IDefaultAnalyticsLogger _analyticsLogger;

        public AboutViewModel(ITranslationManager translationManager, IAppVersionService appVersionService,
            IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, nameof(translationManager));
            _appVersionService = Guard.ArgumentNotNull(appVersionService, nameof(appVersionService));
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, nameof(analyticsLogger));
        }

        public override void Start()
        {
            base.Start();

            // This runs after base.Start so that the base start-up finishes first. The screen is
            // logged on every Start call, not at construction.
            _analyticsLogger.LogScreen(AnalyticScreen.AboutScreen);
        }

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        public IAppVersionSettings AppVersionSettings
        {
            // The settings are read from the version service on every access rather than cached
            // here, so the view sees whatever settings object the service holds at that moment.
            get { return _appVersionService.Settings; }
        }
    }
}
