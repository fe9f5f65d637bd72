namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1
{
    using System;
    using Core.Common.Events;
    using Core.Logging;
    using Norlebex.Wap.Papi.Protocols;
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl;
    using WapLinkPlus.Protocols.Common;
    using WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
    using WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1.Types;
    using WapLinkPlus.Protocols.RelayHiRemoteControl.Types;

    /// <summary>
    /// Data structure containing all callbacks for this protocol.
    /// </summary>
    [RelayProtocol(RelayType.SwitchHiPrograms, 1)]
    internal sealed class RelayHiRemoteControlMasterCallbacks : IRelayHiRemoteControlMasterCallbacks, IRelayHiRemoteControlMasterCallbacksExtension1
    {
        #region Implementation of IRelayHiRemoteControlMasterCallbacks

        /// <summary>
        /// Handles a notice that the wearer picked a specific program; listeners receive both the
        /// side and the target program.
        /// </summary>
        public void ProgramChangeInd(Norlebex.Wap.Papi.Protocols.IRelayHiRemoteControlMaster sender, ProgramChangeInd msg)
        {
            LogService.Log(this, LogSeverity.Report, "Notified about explicit program toggle to: '{0}' for side: '{1}'",
                msg.endUserProgramId, msg.hiSelection);

            // A null result means the side could not be mapped, so no event is raised for it.
            var actionSide = msg.hiSelection.ToHiActionSide();
            if (actionSide == null)
            {
                // Logged as an error and dropped rather than thrown, so one bad notice does not
                // fail the callback.
                LogService.Log(this, LogSeverity.Error, "Unknown side '{0}' ignoring indication.", msg.hiSelection);
                return;
            }

            // The program id is converted only after the side check, so an unknown side never
            // reaches this conversion.
            var endUserProgramId = msg.endUserProgramId.ToEndUserProgramId();
            var changeCmd = new ProgramChangeDescriptor(actionSide.Value, endUserProgramId);
            // Notify is handed the event field itself, including when no listener has subscribed.
            ToggleProgramChanged.Notify(this, new EventArgs<IProgramChangeDescriptor>(changeCmd));
        }

        /// <summary>
        /// Handles a step to the next program; the target program is not known here, so only the
        /// side is passed on.
        /// </summary>
        public void ProgramChangeNextInd(Norlebex.Wap.Papi.Protocols.IRelayHiRemoteControlMaster sender, ProgramChangeNextInd msg)
        {
            LogService.Log(this, LogSeverity.Report, "Notified about relative toggle for side: '{0}'",
                msg.hiSelection);

            // Same side mapping and rejection rule as for an explicit program change.
            var actionSide = msg.hiSelection.ToHiActionSide();
            if (actionSide == null)
            {
                LogService.Log(this, LogSeverity.Error, "Unknown side '{0}' ignoring indication.", msg.hiSelection);
                return;
            }

            ToggleProgramMovedToNext.Notify(this, new EventArgs<HiActionSide>(actionSide.Value));
        }
        #endregion

        #region Implementation of IRelayHiRemoteControlMasterCallbacksExtension1

        /// <summary>
        ///  Raised when the user toggles a program on the hearing instrument.
        /// </summary>
        public event EventHandler<EventArgs<IProgramChangeDescriptor>> ToggleProgramChanged;

        /// <summary>
        /// Raised when the user toggle to the next program.
        /// Note: This is not indicating which program this will be set to since for now all the
        /// logic is currently in the hearing instrument only now.
        /// </summary>
        public event EventHandler<EventArgs<HiActionSide>> ToggleProgramMovedToNext;

        #endregion
    }
}
