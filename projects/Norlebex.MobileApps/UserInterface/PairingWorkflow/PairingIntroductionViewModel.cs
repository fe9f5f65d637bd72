/*
 * View-model for the pairing introduction screen. Start logs the pair-streamer screen to
 * analytics, and the view starts or ends the pairing workflow through the injected
 * IPairingWorkflowState. AccessoryConnectedViewModel also ends the workflow through that state
 * object.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class PairingIntroductionViewModel : ViewModelBase
    {
        private readonly IPairingWorkflowState _pairingWorkflowState;
        private readonly ITranslationManager _translationManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        
        public PairingIntroductionViewModel(IPairingWorkflowState pairingWorkflowState, ITranslationManager translationManager, IDefaultAnalyticsLogger analyticsLogger)
        {
            _pairingWorkflowState = Guard.ArgumentNotNull(pairingWorkflowState, "remoteControl");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
        }

        /// <summary>
        /// The screen is logged after base.Start and once per Start call.
        /// </summary>
        public override void Start()
        {
            base.Start();

            _analyticsLogger.LogScreen(AnalyticScreen.PairStreamerScreenScreen);
        }

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        /// <summary>
        /// Neither method checks the workflow's current state; each call is forwarded as made, so
        /// the order of start and end is set by the caller.
        /// </summary>
        public void StartPairingWorkflow()
        {
            _pairingWorkflowState.StartWorkflow();
        }

        public void EndPairingWorkflow()
        {
            _pairingWorkflowState.EndWorkflow();
        }
    }
}
