/*
 * Backs the second accessory help page. It works like its sibling help view model but logs its own
 * analytics screen value when started.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.Instructions
{
    public sealed class ComPilotAirHelpViewModel : ViewModelBase
    {
        readonly ITranslationManager _translationManager;
        readonly IDefaultAnalyticsLogger _analyticsLogger;

        public ComPilotAirHelpViewModel(ITranslationManager translationManager, IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, nameof(translationManager));
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, nameof(analyticsLogger));
        }

        public override void Start()
        {
            base.Start();

            // This is logged after base.Start, once per Start call, so reopening the page records
            // it again.
            _analyticsLogger.LogScreen(AnalyticScreen.ComPilotAir2HelpScreen);
        }

        public ITranslationManager TranslationManager { get { return _translationManager; } }
    }
}
