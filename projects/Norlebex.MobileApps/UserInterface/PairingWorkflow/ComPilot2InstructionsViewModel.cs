/*
 * View-model for the ComPilot2 instructions screen in pairing. It records a pairing instruction
 * analytics event labelled ComPilot2 each time it is started. It exposes the translation manager
 * and the same analytics logger to the view.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class ComPilot2InstructionsViewModel : ViewModelBase
    {
        private readonly ITranslationManager _translationManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        public ComPilot2InstructionsViewModel(ITranslationManager translationManager, IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
        }

        /// <summary>
        /// Logged after base.Start and on every Start call, so showing the screen again records the
        /// event again.
        /// </summary>
        public override void Start()
        {
            base.Start();
            _analyticsLogger.LogEvent(AnalyticEventCategory.Pairing, AnalyticEventAction.Instruction, AnalyticEventLabel.ComPilot2);
        }
        
        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        /// <summary>
        /// The view gets the very logger instance used in Start, not a separate one.
        /// </summary>
        public IDefaultAnalyticsLogger AnalyticsLogger
        {
            get { return _analyticsLogger; }
        }

    }
}
