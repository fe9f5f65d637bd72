using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Analytics;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// The view model used for the pairing workflow introduction
    /// </summary>
    public sealed class PairingIntroductionViewModel : ViewModelBase
    {
        /// <summary>
        /// Dependencies are fixed at construction, and this view model holds no mutable state.
        /// </summary>
        private readonly IPairingWorkflowState _pairingWorkflowState;
        private readonly IConnectionService _connectionService;
        private readonly ITranslationManager _translationManager;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        /// <summary>
        /// Initializes a new instance of the <see cref="PairingIntroductionViewModel" /> class.
        /// </summary>
        /// <param name="pairingWorkflowState">State of the pairing workflow.</param>
        /// <param name="connectionService">The connection service.</param>
        /// <param name="translationManager">The translation manager.</param>
        /// <param name="analyticsLogger">The analytics logger.</param>
        public PairingIntroductionViewModel(IPairingWorkflowState pairingWorkflowState, IConnectionService connectionService, ITranslationManager translationManager, IDefaultAnalyticsLogger analyticsLogger)
        {
            this._pairingWorkflowState = pairingWorkflowState.ArgumentNotNull("pairingWorkflowState");
            this._connectionService = connectionService.ArgumentNotNull("connectionService");
            this._translationManager = translationManager.ArgumentNotNull("translationManager");
            this._analyticsLogger = analyticsLogger.ArgumentNotNull("analyticsLogger");
        }

        /// <summary>
        /// Called when the view is ready.
        /// </summary>
        public override void Start()
        {
            // Base setup runs before logging. The screen is logged on every Start call, so a view
            // made ready again logs again.
            base.Start();

            this._analyticsLogger.LogScreen(AnalyticScreen.SettingsPairStreamerScreen, null);
        }

        /// <summary>
        /// Gets the translation manager.
        /// </summary>
        public ITranslationManager TranslationManager
        {
            get
            {
                return this._translationManager;
            }
        }

        /// <summary>
        /// Gets the connection settings.
        /// </summary>
        public IConnectionSettings ConnectionSettings
        {
            get
            {
                // Returned from the service on each get rather than cached, so callers see the
                // service's current settings object.
                return this._connectionService.Settings;
            }
        }

        /// <summary>
        /// Starts the pairing workflow.
        /// </summary>
        public void StartPairingWorkflow()
        {
            // Start and end only delegate to the workflow state. The selected streamer and other
            // workflow data live there, not here.
            this._pairingWorkflowState.StartWorkflow();
        }

        /// <summary>
        /// Ends the pairing workflow.
        /// </summary>
        public void EndPairingWorkflow()
        {
            this._pairingWorkflowState.EndWorkflow();
        }
    }
}
