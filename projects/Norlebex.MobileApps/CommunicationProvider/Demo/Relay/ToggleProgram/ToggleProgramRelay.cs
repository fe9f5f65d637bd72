/*
 * Demo toggle-program relay in which each method logs the call with its action side and returns an
 * already completed task. Nothing is sent to a device, and no program state changes here.
 */
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Fitting;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.ToggleProgram
{
    /// <summary>
    /// Implementation of <see cref="IToggleProgramControlRelay"/>.
    /// </summary>
    public sealed class ToggleProgramRelay : RelayBase, IToggleProgramControlRelay
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ToggleProgramRelay"/> class.
        /// </summary>
        /// <param name="deviceConnection">The device connection.</param>
        public ToggleProgramRelay(IDeviceConnection deviceConnection)
            : base(deviceConnection)
        {
            // Nothing to do here
        }

        #endregion

        #region IToggleProgramControlRelay members

        /// <see cref="IToggleProgramControlRelay.ToggleProgramAsync"/>
        public Task ToggleProgramAsync(ActionSide actionSide = ActionSide.Both)
        {
            // When actionSide is omitted, the call is logged for ActionSide.Both, the default.
            this.LogDemoAction(actionSide);

            // Returning a finished task means an await on this call continues without waiting.
            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <see cref="IToggleProgramControlRelay.SetProgramAsync"/>
        public Task SetProgramAsync(ProgramToggleId programId, ActionSide actionSide = ActionSide.Both)
        {
            // Only the side is logged, and no program is selected here.
            this.LogDemoAction(actionSide);

            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <see cref="IToggleProgramControlRelay.SetHomeProgramAsync"/>
        public Task SetHomeProgramAsync(ActionSide actionSide = ActionSide.Both)
        {
            // Behaves like the other methods, logging and completing; no home program is selected.
            this.LogDemoAction(actionSide);

            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <see cref="IToggleProgramControlRelay.SetMuteProgramAsync"/>
        public Task SetMuteProgramAsync(ActionSide actionSide = ActionSide.Both)
        {
            // No program is muted; only the side reaches the log.
            this.LogDemoAction(actionSide);

            return CompletedTaskFactory.CreateCompletedTask();
        }

        #endregion
    }
}
