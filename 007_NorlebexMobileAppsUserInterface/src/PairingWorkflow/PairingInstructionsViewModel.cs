using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// ViewModel for showing the pairing instructions.
    /// </summary>
    public sealed class PairingInstructionsViewModel : ViewModelBase
    {
        readonly IPairingWorkflowState _pairingWorkflowState;
        readonly ITranslationManager _translationManager;

        /// <summary>
        /// Instantiates an Instance of <see cref="PairingInstructionsViewModel"/>
        /// </summary>
        /// <param name="pairingWorkflowState"></param>
        /// <param name="translationManager"></param>
        public PairingInstructionsViewModel(IPairingWorkflowState pairingWorkflowState, ITranslationManager translationManager)
        {
            // Both dependencies are required; the properties below read them without checks.
            _pairingWorkflowState = Guard.ArgumentNotNull(pairingWorkflowState, "pairingWorkflowState");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        /// <summary>
        /// The <see cref="_pairingWorkflowState"/>'s <see cref="IPairingWorkflowState.SelectedStreamer"/>
        /// </summary>
        public ProductCatalog.Common.ProductId SelectedStreamer
        {
            // The streamer is read live from the shared workflow state on each get and is not
            // copied, so a later change to the selection shows up here.
            get { return _pairingWorkflowState.SelectedStreamer; }
        }

        /// <summary>
        /// <see cref="_translationManager"/>
        /// </summary>
        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }
    }
}
