/*
 * Backs a single troubleshooting entry. The caller must supply the entry's title through
 * SetTroubleshootingItemTitle before calling Start, because Start turns that title into the
 * analytics screen it logs.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.Troubleshooting
{
    public sealed class TroubleshootingItemViewModel : ViewModelBase
    {
        readonly ITranslationManager _translationManager;
        readonly IDefaultAnalyticsLogger _analyticsLogger;

        /// <summary>
        /// This stays null until SetTroubleshootingItemTitle is called. It is only read in Start.
        /// </summary>
        string _title;

        public TroubleshootingItemViewModel(ITranslationManager translationManager, IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, nameof(translationManager));
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, nameof(analyticsLogger));
        }

        public override void Start()
        {
            base.Start();

            // base.Start has already run when this check throws, so a missing title fails after
            // the base start-up, not before it.
            if (_title == null)
            {
                throw new InvalidOperationException("The title of the troubleshooting item must be set before Start");
            }

            _analyticsLogger.LogScreen(AnalyticScreen.FromTroubleshooting(_title));
        }

        public ITranslationManager TranslationManager { get { return _translationManager; } }

        /// <summary>
        /// A later call replaces the title, but only Start logs it, so the new title reaches
        /// analytics on the next Start.
        /// </summary>
        public void SetTroubleshootingItemTitle(string title)
        {
            _title = Guard.ArgumentNotNull(title, nameof(title));
        }
    }
}
