/*
 * Supplies the About view with translations and app version settings, and records an About screen
 * view in analytics whenever the view model starts. All three dependencies go through
 * Guard.ArgumentNotNull at construction.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Help.About
{
    public sealed class AboutViewModel : ViewModelBase
    {
        private readonly ITranslationManager _translationManager;
        private readonly IAppVersionService _appVersionService;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        public AboutViewModel(ITranslationManager translationManager,
                              IAppVersionService appVersionService,
                              IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _appVersionService = Guard.ArgumentNotNull(appVersionService, "appVersionService");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
        }

        public ITranslationManager TranslationManager { get { return _translationManager; } } 

        public IAppVersionSettings AppVersionSettings { get { return _appVersionService.Settings; } }

        /// <summary>
        /// Base Start runs first, then the screen is logged, so every start produces one more
        /// screen event, including a repeated start.
        /// </summary>
        public override void Start()
        {
            base.Start();
            _analyticsLogger.LogScreen(AnalyticScreen.AboutScreen);
        }
    }
}
