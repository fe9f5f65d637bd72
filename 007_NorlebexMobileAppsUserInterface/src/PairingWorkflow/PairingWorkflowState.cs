using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// Class encapsulating the state of the pairing workflow.
    /// </summary>
    /// <remarks>
    /// This class should be instantiated once when the user starts the pairing workflow. 
    /// After that it should be passed to the pairing related view models.
    /// </remarks>
    public sealed class PairingWorkflowState : IPairingWorkflowState
    {
        /// <summary>
        /// Notifications are paused on start and resumed on end; this flag tells EndWorkflow
        /// whether there is a pause to undo.
        /// </summary>
        readonly IConnectionNotificationService _connectionNotificationService;
        bool _workflowStarted;

        /// <summary>
        /// Constructor receiving dependencies
        /// </summary>
        /// <param name="connectionNotificationService"><see cref="IConnectionNotificationService"/></param>
        public PairingWorkflowState(IConnectionNotificationService connectionNotificationService)
        {
            _connectionNotificationService = Guard.ArgumentNotNull(connectionNotificationService, "connectionNotificationService");
        }

        /// <inheritdoc />
        public ProductId SelectedStreamer { get; set; }

        /// <inheritdoc />
        public bool StartWorkflow()
        {
            // Notifications are paused before the flag is set, so connection notifications stay
            // quiet for the whole pairing flow.
            _connectionNotificationService.PauseAllNotifications();
            LogService.Log(this, LogSeverity.Info, "Pairing Workflow Started");

            // This always returns true. Calling it twice pauses again without a matching resume,
            // because EndWorkflow resumes only once.
            return _workflowStarted = true;
        }

        /// <inheritdoc />
        public bool IsWorkflowInProgress
        {
            get { return _workflowStarted; }
        }

        /// <inheritdoc />
        public void EndWorkflow()
        {
            // Ending without a start, or ending twice, does nothing, so ResumeAllNotifications is
            // never called without a pause before it.
            if (!_workflowStarted)
            {
                return;
            }

            _connectionNotificationService.ResumeAllNotifications();
            LogService.Log(this, LogSeverity.Info, "Pairing Workflow Ended");
            // The flag is cleared last, after the resume, so the workflow still reports in
            // progress until notifications are back on.
            _workflowStarted = false;
        }
    }
}
