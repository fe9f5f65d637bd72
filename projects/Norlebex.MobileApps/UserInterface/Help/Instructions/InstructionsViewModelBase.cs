/*
 * Base for instruction screens. Subclasses supply the legend item count, translation key prefix
 * and analytics screen name. This class holds the shared translation manager and analytics logger
 * and logs the subclass's screen when started.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Help.Instructions
{
    public abstract class InstructionsViewModelBase : ViewModelBase
    {
        private ITranslationManager _translationManager;
        private IDefaultAnalyticsLogger _analyticsLogger;

        public abstract int LegendItemCount { get; }

        public abstract string TranslationKeyPrefix { get; }

        public abstract string InstructionsAnalyticsScreenName { get; }

        protected InstructionsViewModelBase(ITranslationManager translationManager,
                                            IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
        }

        public ITranslationManager TranslationManager { get { return _translationManager; } }

        protected IDefaultAnalyticsLogger AnalyticsLogger { get { return _analyticsLogger; } }

        public override void Start()
        {
            base.Start();
            // The abstract InstructionsAnalyticsScreenName is read at start, so a subclass must
            // return its value by the time Start runs.
            _analyticsLogger.LogScreen(AnalyticScreen.FromInstructions(InstructionsAnalyticsScreenName));
        }
    }
}
