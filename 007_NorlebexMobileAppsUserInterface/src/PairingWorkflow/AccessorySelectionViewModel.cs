/*
 * Lets the accessory selection view read and set the chosen streamer. The value is stored in the
 * injected pairing workflow state rather than in this view model, so anything holding the same
 * state object sees the selection. Each assignment also logs a pairing instruction event labelled
 * with the product.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class AccessorySelectionViewModel : ViewModelBase
    {
        private readonly IPairingWorkflowState _pairingWorkflowState;
        private readonly ITranslationManager _translationManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        public AccessorySelectionViewModel(IPairingWorkflowState pairingWorkflowState, ITranslationManager translationManager, IDefaultAnalyticsLogger analyticsLogger)
        {
            _pairingWorkflowState = Guard.ArgumentNotNull(pairingWorkflowState, "pairingWorkflowState");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
        }

        public ProductId SelectedStreamer
        {
            get { return _pairingWorkflowState.SelectedStreamer; }
            set
            {
                _pairingWorkflowState.SelectedStreamer = value;
                // The label is built from the state's value after assignment rather than from
                // value, and every assignment logs, even when the same product is set again.
                _analyticsLogger.LogEvent(AnalyticEventCategory.Pairing, AnalyticEventAction.Instruction, AnalyticEventLabel.FromProductId(_pairingWorkflowState.SelectedStreamer));
            }
        }

        public int ScreenTransitionDelay { get { return 100; } }

        public ITranslationManager TranslationManager { get { return _translationManager; } } 
    }
}
