/*
 * Tracks whether a pairing workflow is running and holds back connection notifications while it
 * is. StartWorkflow pauses all notifications, logs and sets the flag. EndWorkflow resumes them and
 * clears the flag, but does nothing if no workflow was started. StartWorkflow has no such check,
 * so a second call pauses again, while a single EndWorkflow resumes once and clears the flag.
 */
using System.ComponentModel.Composition;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.UserInterface.Services;
using LogService = Norlebex.MobileApps.Core.Logging.LogService;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    [Export(typeof (IPairingWorkflowState))]
    public sealed class PairingWorkflowState : IPairingWorkflowState
    {
        private readonly IConnectionNotificationService _connectionNotificationService;

        /// <summary>
        /// Set by StartWorkflow and cleared by EndWorkflow; it is also the value
        /// IsWorkflowInProgress reports.
        /// </summary>
        private bool _workflowStarted;

        public PairingWorkflowState(IConnectionNotificationService connectionNotificationService)
        {
            _connectionNotificationService = Core.Guard.ArgumentNotNull(connectionNotificationService,
                                                                          "connectionNotificationService");
        }

        public void StartWorkflow()
        {
            _connectionNotificationService.PauseAllNotifications();
            LogService.Log(this, LogSeverity.Report, "Pairing Workflow Started");

            _workflowStarted = true;
        }

        public bool IsWorkflowInProgress
        {
            get { return _workflowStarted; }
        }

        public void EndWorkflow()
        {
            // Without this guard, an EndWorkflow with no earlier start would resume notifications
            // that were never paused.
            if (!_workflowStarted)
            {
                return;
            }

            _connectionNotificationService.ResumeAllNotifications();
            LogService.Log(this, LogSeverity.Report, "Pairing Workflow Ended");

            _workflowStarted = false;
        }
    }
}
