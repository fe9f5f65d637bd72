/*
 * Backs the privacy policy screen. It exposes the translation manager for the policy text and logs
 * the privacy policy screen to analytics each time Start runs.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.PrivacyPolicy
{
    public sealed class PrivacyPolicyViewModel : ViewModelBase
    {
        readonly ITranslationManager _translationManager;
        readonly IDefaultAnalyticsLogger _analyticsLogger;

        public PrivacyPolicyViewModel(ITranslationManager translationManager, IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, nameof(translationManager));
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, nameof(analyticsLogger));
        }

        public override void Start()
        {
            base.Start();

            // This is logged after base.Start has run and is repeated on every Start, not just the
            // first time.
            _analyticsLogger.LogScreen(AnalyticScreen.PrivacyPolicyScreen);
        }

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }
    }
}
