using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.Core.Presentation.Localization;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// The view model for the pairing workflow completed screen.
    /// </summary>
    public sealed class PairingCompletedViewModel : ViewModelBase
    {
        /// <summary>
        /// This is shared workflow state. This screen only reads the chosen streamer from it and
        /// forwards start and end calls to it.
        /// </summary>
        private readonly IPairingWorkflowState _pairingWorkflowState;
        private readonly ITranslationManager _translationManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="PairingCompletedViewModel"/> class.
        /// </summary>
        /// <param name="pairingWorkflowState">The pairing workflow state.</param>
        /// <param name="translationManager">The translation manager.</param>
        public PairingCompletedViewModel(IPairingWorkflowState pairingWorkflowState,
            ITranslationManager translationManager)
        {
            this._pairingWorkflowState = pairingWorkflowState.ArgumentNotNull("pairingWorkflowState");
            this._translationManager = translationManager.ArgumentNotNull("translationManager");
        }

        /// <summary>
        /// Gets the selected streamer.
        /// </summary>
        public ProductId SelectedStreamer
        {
            // Read through on every get, so it shows the streamer the workflow state holds now,
            // not a copy taken at construction.
            get { return this._pairingWorkflowState.SelectedStreamer; }
        }

        /// <summary>
        /// Gets the translation manager.
        /// </summary>
        public ITranslationManager TranslationManager
        {
            get { return this._translationManager; }
        }

        /// <summary>
        /// Starts the pairing workflow.
        /// </summary>
        public void StartPairingWorkflow()
        {
            this._pairingWorkflowState.StartWorkflow();
        }

        /// <summary>
        /// Ends the pairing workflow.
        /// </summary>
        public void EndPairingWorkflow()
        {
            // Delegates to the workflow state, like StartPairingWorkflow. This view model keeps no
            // state of its own.
            this._pairingWorkflowState.EndWorkflow();
        }
    }
}
