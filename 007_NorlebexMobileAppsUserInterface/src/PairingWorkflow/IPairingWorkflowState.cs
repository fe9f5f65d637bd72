#region Using Directives

using Norlebex.MobileApps.ProductCatalog.Common;

#endregion

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// Interface encapsulating the state of the pairing workflow.
    /// </summary>
    public interface IPairingWorkflowState
    {
        /// <summary>
        /// The product id of the selected streaming device.
        /// </summary>
        ProductId SelectedStreamer { get; set; }

        /// <summary>
        /// Called when the pairing workflow should start.
        /// </summary>
        /// <returns>A boolean indicating whether the pairing workflow has been successfully started.</returns>
        bool StartWorkflow();

        /// <summary>
        /// Returns whether the pairing workflow is in progress or not
        /// </summary>
        bool IsWorkflowInProgress { get; }

        /// <summary>
        /// Called when the workflow should be ended.
        /// </summary>
        void EndWorkflow();
    }
}
