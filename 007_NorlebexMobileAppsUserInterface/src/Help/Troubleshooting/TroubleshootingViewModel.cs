/*
 * Builds two fixed lists of numbered troubleshooting item descriptors, one for the system check
 * and one for the streaming check, and logs which of the two screens is shown. Both lists are
 * filled once in the constructor. The properties expose those same list instances as enumerables,
 * so every reader sees the same numbered items.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.ViewModels.Settings.Help.Troubleshooting;

namespace Norlebex.MobileApps.UserInterface.Help.Troubleshooting
{
    public sealed class TroubleshootingViewModel : ViewModelBase
    {
        /// <summary>
        /// System check items are numbered 1 to 6, and the streaming items continue the numbering
        /// from 7.
        /// </summary>
        private const int SystemCheckItemCount = 6;
        private const int StreamingCheckItemCount = 10;
        private readonly ITranslationManager _translationManager; 
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        private readonly IList<ITroubleshootingItemDescriptor> _systemCheckItemDescriptors = new List<ITroubleshootingItemDescriptor>();
        private readonly IList<ITroubleshootingItemDescriptor> _streamingCheckItemDescriptors = new List<ITroubleshootingItemDescriptor>();            

        public TroubleshootingViewModel(ITranslationManager translationManager, IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
            for (int i = 1; i <= SystemCheckItemCount; i++)
            {
                _systemCheckItemDescriptors.Add(new TroubleshootingItemDescriptor(i));
            }
            // With StreamingCheckItemCount at 10 this runs i = 7 to 16, giving ten descriptors
            // numbered 7 to 16; the literals 7 and 6 match SystemCheckItemCount, so changing that
            // constant needs the same change here to keep the numbers contiguous.
            for (int i = 7; i <= StreamingCheckItemCount + 6; i++)
            {
                _streamingCheckItemDescriptors.Add(new TroubleshootingItemDescriptor(i));
            }
        }

        public ITranslationManager TranslationManager { get { return _translationManager; } } 

        public IEnumerable<ITroubleshootingItemDescriptor> SystemCheckItemDescriptors { get { return _systemCheckItemDescriptors; } }

        public IEnumerable<ITroubleshootingItemDescriptor> StreamingCheckItemDescriptors { get { return _streamingCheckItemDescriptors; } }

        public void LogAnalyticsScreen(string screenIdentifier)
        {
            // Only an exact match with the streaming check key selects the streaming screen; any
            // other identifier, null included, is logged as the system check screen.
            var analyticScreen = screenIdentifier == LocalizationKeys.Troubleshooting.StreamingCheck
                                     ? AnalyticScreen.StreamingCheckScreen
                                     : AnalyticScreen.SystemCheckScreen;
            _analyticsLogger.LogScreen(analyticScreen);
        }
    }
}
