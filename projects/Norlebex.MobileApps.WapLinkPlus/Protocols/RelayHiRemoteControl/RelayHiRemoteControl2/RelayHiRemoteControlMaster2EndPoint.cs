/*
 * Connects the RelayHiRemoteControl_2 master protocol to the endpoint and factory framework, and
 * turns its incoming indications into .NET events. The factory reports the protocol type and
 * builds each master from a protocol and a lock. The endpoint holds one callbacks object for its
 * whole lifetime and exposes it through ProtocolCtrlCallbacks. The callbacks object receives
 * program-change indications, converts each side selection to a HiActionSide and raises
 * ToggleProgramChanged or ToggleProgramMovedToNext. An indication whose side cannot be converted
 * is logged as an error and dropped, so no event fires for it.
 */
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2
{
    using System;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.MobileApps.Core.Threading;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
    using Norlebex.Wap.Papi.Protocols;
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2;

    internal sealed class RelayHiRemoteControlMaster2EndPoint :
                    EndpointBase<IRelayHiRemoteControl_2Master, IRelayHiRemoteControlMaster2Callbacks>,
                        IRelayHiRemoteControlMaster2Endpoint
    {
        /// <summary>
        /// Created once in the constructor, and the same instance is returned on every read of
        /// ProtocolCtrlCallbacks, so handlers subscribed through it stay attached for the
        /// endpoint's lifetime.
        /// </summary>
        private readonly RelayHiRemoteControlMaster2Callbacks _callbacks;

        public RelayHiRemoteControlMaster2EndPoint()
        {
            this._callbacks = new RelayHiRemoteControlMaster2Callbacks();
        }

        public override IRelayHiRemoteControlMaster2Callbacks ProtocolCtrlCallbacks
        {
            get
            {
                return this._callbacks;
            }
        }
    }

    internal sealed class RelayHiRemoteControlMaster2Factory : SpecificMasterProtocolFactory
        <RelayHiRemoteControlMaster2EndPoint, IRelayHiRemoteControlMaster2>
    {
        public RelayHiRemoteControlMaster2Factory()
            : base(
                (protocol, wapLock) => new RelayHiRemoteControlMaster2(protocol, wapLock, new ProtocolExceptionProtector()))
        {
        }

        public override PtclTypes PtclType
        {
            get
            {
                return PtclTypes.RelayHiRemoteControl_2;
            }
        }
    }


    internal sealed class RelayHiRemoteControlMaster2Callbacks : IRelayHiRemoteControl_2MasterCallbacks,
                                                                 IRelayHiRemoteControlMaster2Callbacks
    {
        public event EventHandler<EventArgs<IProgramChangeDescriptor>> ToggleProgramChanged;

        public event EventHandler<EventArgs<HiActionSide>> ToggleProgramMovedToNext;

        public void ProgramChangeInd(
            IRelayHiRemoteControl_2Master sender,
            ProgramChangeInd msg)
        {
            LogService.Log(
                this,
                LogSeverity.INFO,
                "Notified about explicit program toggle to: '{0}' for side: '{1}'",
                msg.endUserProgramId,
                msg.hiSelection);

            // The conversion yields a nullable side, and no value means the selection has no
            // matching HiActionSide.
            var side = msg.hiSelection.ToHiActionSide();
            if (!side.HasValue)
            {
                LogService.Log(
                    this,
                    LogSeverity.ERROR,
                    "Unknown side '{0}' ignoring indication.",
                    msg.hiSelection);
                return;
            }

            // The descriptor pairs the checked side with the message's program id, converted to
            // the end-user program id type.
            var programChangeDescriptor = new ProgramChangeDescriptor(side.Value, msg.endUserProgramId.ToEndUserProgramId());
            // Raised only after the side has been checked, so subscribers never get an unknown
            // side.
            this.ToggleProgramChanged.Notify(this, new EventArgs<IProgramChangeDescriptor>(programChangeDescriptor));
        }

        public void ProgramChangeNextInd(
            IRelayHiRemoteControl_2Master sender,
            ProgramChangeNextInd msg)
        {
            LogService.Log(
                this,
                LogSeverity.INFO,
                "Notified about relative toggle for side: '{0}'",
                msg.hiSelection);

            var side = msg.hiSelection.ToHiActionSide();
            if (!side.HasValue)
            {
                LogService.Log(
                    this,
                    LogSeverity.ERROR,
                    "Unknown side '{0}' ignoring indication.",
                    msg.hiSelection);
                return;
            }

            // Unlike the explicit change, this event carries only the side, so subscribers must
            // work out which program comes next.
            this.ToggleProgramMovedToNext.Notify(this, new EventArgs<HiActionSide>(side.Value));
        }
    }
}
