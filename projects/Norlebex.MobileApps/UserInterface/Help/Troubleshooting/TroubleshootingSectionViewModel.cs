/*
 * Gives a troubleshooting section view its translations and logs which section is shown: the
 * streaming check key maps to the streaming screen and anything else to the system check screen.
 * Unlike TroubleshootingViewModel, it builds no item lists.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Help.Troubleshooting
{
    public sealed class TroubleshootingSectionViewModel : ViewModelBase
    {
        private readonly ITranslationManager _translationManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        public TroubleshootingSectionViewModel(ITranslationManager translationManager, IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
        }

        public ITranslationManager TranslationManager { get { return _translationManager; } }

        /// <summary>
        /// Logging happens only when the view calls this method; Start is not overridden, so
        /// starting the view model logs nothing.
        /// </summary>
        public void LogAnalyticsScreen(string screenIdentifier)
        {
            var analyticScreen = screenIdentifier == LocalizationKeys.Troubleshooting.StreamingCheck
                                     ? AnalyticScreen.StreamingCheckScreen
                                     : AnalyticScreen.SystemCheckScreen;
            _analyticsLogger.LogScreen(analyticScreen);
        }
    }
}
