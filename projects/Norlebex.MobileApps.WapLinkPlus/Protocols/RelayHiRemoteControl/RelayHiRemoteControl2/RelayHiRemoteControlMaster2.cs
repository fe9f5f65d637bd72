using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2
{
    using static Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2;

    /// <summary>
    /// RelayHiRemoteControl_2 Master.
    /// </summary>
    internal sealed class RelayHiRemoteControlMaster2 : MasterProtocol<IRelayHiRemoteControl_2Master, IRelayHiRemoteControlMasterCallbacksExtension1>,
        IRelayHiRemoteControlMaster2
    {
        #region Constructor

        public RelayHiRemoteControlMaster2(IRelayHiRemoteControlMaster2Endpoint endpoint, AsyncLock wapLock, IProtocolExceptionProtector protector)
            : base(endpoint, wapLock, protector)
        {
            // Registered in the constructor so that program-change notifications arriving before
            // any command is sent are still forwarded.
            this.RegisterCallbackEventHandler();
        }

        #endregion

        #region MasterProtocol<IRelayHiRemoteControl_2Master,IRelayHiRemoteControlMasterCallbacksExtension1> Members

        /// <summary>
        /// called when WAP disconnect is raised;
        /// </summary>
        public override void OnDisconnectedRaised()
        {
            // The base disconnect handling runs before the handlers are removed, so device
            // callbacks can still be forwarded while the base reacts to the disconnect.
            base.OnDisconnectedRaised();
            // Must mirror RegisterCallbackEventHandler exactly; a handler left attached would keep
            // forwarding device events from a link that is gone.
            this.UnregisterCallbackEventHandlers();
        }

        #endregion

        #region IRelayHiRemoteControlMaster2 Members

        /// <summary>
        /// Increases or decreases the volume on the specified HI side.
        /// </summary>
        /// <param name="direction">The direction to change the volume.</param>
        /// <param name="actionSide">The side of the HI to carry out the operation on.  When set to 'Both', the operation is applied to both HI sides.</param>
        /// <returns></returns>
        public async Task ChangeVolumeAsync(VolumeDirection direction, HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(direction, "direction");
            Guard.ArgumentIsDefined(actionSide, "actionSide");

            // Checked before anything is sent, so a disconnected link fails fast instead of
            // waiting for the timeout.
            this.EnsureConnected();

            switch (direction)
            {
                case VolumeDirection.Up:
                    LogService.Log(this, LogSeverity.Debug, "Sending VolumeUp Request.  ActionSide:{0}",
                        actionSide);

                    // Every send goes through ProtectAsync with
                    // Configuration.WapLinkPlusTimeoutMilliseconds, so each request has its own
                    // timeout and the protocol is reached only through the protector. Volume steps
                    // always use VolType.Default.
                    VolumeUpRsp volumeUpRsp = await this.ProtectAsync(p => p.SendVolumeUpReq(
                        Configuration.WapLinkPlusTimeoutMilliseconds,
                        ToHiSide(actionSide),
                        VolType.Default
                        ));

                    this.EnsureSuccessfulResult(volumeUpRsp.status);

                    break;

                case VolumeDirection.Down:
                    LogService.Log(this, LogSeverity.Debug, "Sending VolumeDown Request.  ActionSide:{0}",
                        actionSide);

                    VolumeDownRsp volumeDownRsp = await this.ProtectAsync(p => p.SendVolumeDownReq(
                        Configuration.WapLinkPlusTimeoutMilliseconds,
                        ToHiSide(actionSide),
                        VolType.Default
                        ));

                    this.EnsureSuccessfulResult(volumeDownRsp.status);

                    break;

                // Not reached for defined values, because the direction is checked first; it keeps
                // the switch complete if VolumeDirection gains a member.
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Changes the volume of the specified HI sides.
        /// </summary>
        /// <param name="volume">The new volume in steps.</param>
        /// <param name="actionSide">The side of the HI to carry out the operation on.  When set to 'Both', the operation is applied to both HI sides.</param>
        /// <returns></returns>
        public async Task SetVolumeAsync(sbyte volume, HiActionSide actionSide = HiActionSide.Both)
        {
            // The volume itself is passed through unchecked; any sbyte from -128 to 127 is sent,
            // and range rules are left to the device's reply status.
            Guard.ArgumentIsDefined(actionSide, "actionSide");

            this.EnsureConnected();
            LogService.Log(this, LogSeverity.Debug, "Sending SetVolume Request. Volume:{0} ActionSide:{1}",
                volume,
                actionSide);

            SetVolumeRsp rsp = await this.ProtectAsync(p => p.SendSetVolumeReq(
                Configuration.WapLinkPlusTimeoutMilliseconds,
                RelayHiRemoteControlMaster2.ToHiSide(actionSide),
                VolType.Default,
                volume
                ));

            this.EnsureSuccessfulResult(rsp.status);
        }

        /// <summary>
        /// Mutes the microphone of the specified HI side.
        /// </summary>
        /// <param name="mute">Indicates the mute state of the microphone. True is muted; otherwise, false.</param>
        /// <param name="actionSide">The side of the HI to carry out the operation on.  When set to 'Both', the operation is applied to both HI sides.</param>
        /// <returns></returns>
        public async Task MuteMicAsync(bool mute, HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, "actionSide");

            this.EnsureConnected();
            // Mute and unmute are separate protocol requests with separate response types, not one
            // request carrying a flag.
            if (mute)
            {
                LogService.Log(this, LogSeverity.Debug, "Sending Mute Request. ActionSide:{0}",
                    actionSide);

                MicMuteRsp rsp = await this.ProtectAsync(p => p.SendMicMuteReq(
                    Configuration.WapLinkPlusTimeoutMilliseconds,
                    ToHiSide(actionSide)
                    ));

                this.EnsureSuccessfulResult(rsp.status);
            }
            else
            {
                LogService.Log(this, LogSeverity.Debug, "Sending Unmute Request. ActionSide:{0}",
                    actionSide);

                MicUnmuteRsp rsp = await this.ProtectAsync(p => p.SendMicUnmuteReq(
                    Configuration.WapLinkPlusTimeoutMilliseconds,
                    ToHiSide(actionSide)
                    ));

                this.EnsureSuccessfulResult(rsp.status);
            }
        }

        /// <summary>
        /// Raised when the program on the HI has changed.
        /// </summary>
        public event EventHandler<EventArgs<IProgramChangeDescriptor>> ToggleProgramChanged;

        /// <summary>
        /// Raised when the HI has moved to the next program.
        /// </summary>
        public event EventHandler<EventArgs<HiActionSide>> ToggleProgramMovedToNext;

        /// <summary>
        /// Sets the requested zoom position.
        /// </summary>
        /// <param name="position">The zoom position.</param>
        /// <returns></returns>
        public async Task SetZoomAsync(Types.ZoomPosition position)
        {
            // Values that are not defined are rejected here, so the exception at the end of
            // ToZoomPosition is reached only for defined values that have no mapping.
            Guard.ArgumentIsDefined(position, "position");

            this.EnsureConnected();
            LogService.Log(this, LogSeverity.Debug, "Sending SetZoom Request. ZoomPosition:{0}",
                position);

            SetZoomRsp rsp = await this.ProtectAsync(p => p.SendSetZoomReq(
                Configuration.WapLinkPlusTimeoutMilliseconds,
                ToZoomPosition(position)
                ));

            this.EnsureSuccessfulResult(rsp.status);
        }

        /// <summary>
        /// Sets the HI to the next program.
        /// </summary>
        /// <param name="actionSide">The side of the HI to carry out the operation on.  When set to 'Both', the operation is applied to both HI sides.</param>
        /// <returns></returns>
        public async Task SetNextProgramAsync(HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, "actionSide");

            this.EnsureConnected();
            LogService.Log(this, LogSeverity.Debug, "Sending SetNextProgram Request. ActionSide:{0}",
                actionSide);

            SetProgramNextRsp rsp = await this.ProtectAsync(p => p.SendSetProgramNextReq(
                Configuration.WapLinkPlusTimeoutMilliseconds,
                ToHiSide(actionSide)
                ));

            this.EnsureSuccessfulResult(rsp.status);
        }

        /// <summary>
        /// Sets the HI to the specified program.
        /// </summary>
        /// <param name="program">The desired program.</param>
        /// <param name="actionSide">The side of the HI to carry out the operation on.  When set to 'Both', the operation is applied to both HI sides.</param>
        /// <returns></returns>
        public async Task SetProgramAsync(Types.EndUserProgramId program, HiActionSide actionSide = HiActionSide.Both)
        {
            // Only the side is checked here; the program is checked inside ToProgramId, which
            // throws before any request is sent.
            Guard.ArgumentIsDefined(actionSide, "actionSide");

            this.EnsureConnected();
            LogService.Log(this, LogSeverity.Debug, "Sending SetProgram Request. Program:{0} ActionSide:{1}",
                program,
                actionSide);

            SetProgramRsp rsp = await this.ProtectAsync(p => p.SendSetProgramReq(
                Configuration.WapLinkPlusTimeoutMilliseconds,
                ToHiSide(actionSide),
                ToProgramId(program)
                ));

            this.EnsureSuccessfulResult(rsp.status);
        }

        /// <summary>
        /// Sends a beep to the HI side.
        /// </summary>
        /// <param name="actionSide">The side of the HI to carry out the operation on.  When set to 'Both', the operation is applied to both HI sides.</param>
        /// <returns></returns>
        public async Task SendBeepAsync(HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, "actionSide");

            this.EnsureConnected();
            // The tone sent is always 1 and is logged with the same constant, so the log matches
            // what goes over the link.
            LogService.Log(this, LogSeverity.Debug, "Sending SendBeep Request. Tone:{0} ActionSide:{1}",
                1,
                actionSide);

            SendBeepRsp rsp = await this.ProtectAsync(p => p.SendSendBeepReq(
                Configuration.WapLinkPlusTimeoutMilliseconds,
                ToHiSide(actionSide),
                1
                ));

            this.EnsureSuccessfulResult(rsp.status);
        }

        /// <summary>
        /// Sets the balance of the HI.
        /// </summary>
        /// <param name="balanceIndex">The desired balance setting.</param>
        /// <returns></returns>
        public async Task SetBalanceIndexAsync(byte balanceIndex)
        {
            // There is no side parameter and no range check; the whole byte range from 0 to 255 is
            // passed to the device. CrosMuteBalancePosition and HiMuteBalancePosition give the two
            // indices this class defines for the mute ends.
            this.EnsureConnected();
            LogService.Log(this, LogSeverity.Debug, "Sending SetBalanceIndex Request. BalanceIndex:{0}",
                balanceIndex);

            SetBalanceIndexRsp rsp = await this.ProtectAsync(p => p.SendSetBalanceIndexReq(
                Configuration.WapLinkPlusTimeoutMilliseconds,
                balanceIndex
                ));

            this.EnsureSuccessfulResult(rsp.status);
        }

        /// <summary>
        /// Gives the balance index that is used to set the balance to the mute position.
        /// </summary>
        /// <value>The balance index for the balance position used for muting the CROS side.</value>
        public byte CrosMuteBalancePosition
        {
            // Balance index for the CROS mute position. Callers can pass this value to
            // SetBalanceIndexAsync.
            get { return 12; }
        }

        /// <summary>
        /// Gives the balance index that is used to set the balance to the mute position.
        /// </summary>
        /// <value>The balance index for the balance position used for muting the HI side.</value>
        public byte HiMuteBalancePosition
        {
            // Balance index for the HI mute position, the other end from CrosMuteBalancePosition.
            get { return 0; }
        }

        #endregion

        #region Private Methods (RelayHiRemoteControl_2 Helper Methods)


        /// <summary>
        /// Turns any reply status other than Result.Ok into a WapLinkPlusException naming the
        /// public method that sent the request. The response has already arrived at this point, so
        /// a failure here means the device answered with an error rather than timing out.
        /// </summary>
        private void EnsureSuccessfulResult(Result result,
            [CallerMemberName] string callerName = null)
        {
            Guard.ArgumentNotNull(callerName, "callerName");

            if (result != Result.Ok)
            {
                throw new WapLinkPlusException(
                    String.Format(CultureInfo.InvariantCulture, "{0} responded with failure.", callerName));
            }
        }

        #endregion

        #region Private Methods (WAP Event Handlers)

        private void RegisterCallbackEventHandler()
        {
            // Subscribed once from the constructor and removed only on disconnect, so after a
            // disconnect this instance no longer forwards device notifications; a new master must
            // be built to receive them again.
            this.ProtocolCtrlCallbacks.ToggleProgramChanged += this.OnToggleProgramChanged;
            this.ProtocolCtrlCallbacks.ToggleProgramMovedToNext += this.OnToggleProgramMovedToNext;
        }

        private void UnregisterCallbackEventHandlers()
        {
            this.ProtocolCtrlCallbacks.ToggleProgramChanged -= this.OnToggleProgramChanged;
            this.ProtocolCtrlCallbacks.ToggleProgramMovedToNext -= this.OnToggleProgramMovedToNext;
        }

        private void OnToggleProgramMovedToNext(object sender, EventArgs<HiActionSide> e)
        {
            // Copies the delegate into a local first so that a subscriber removed on another
            // thread between the read and the call cannot change which handlers are invoked.
            EventHandler<EventArgs<HiActionSide>> eventHandler = ToggleProgramMovedToNext;

            // The event is raised with this master as the sender, not the callbacks object that
            // raised the original notification, so subscribers see only the master.
            eventHandler.Notify(this, e);
        }

        private void OnToggleProgramChanged(object sender, EventArgs<IProgramChangeDescriptor> e)
        {
            // Same local-copy pattern as OnToggleProgramMovedToNext, for the same reason.
            EventHandler<EventArgs<IProgramChangeDescriptor>> eventHandler = ToggleProgramChanged;

            eventHandler.Notify(this, e);
        }

        #endregion

        #region Static Private methods

        /// <summary>
        /// Transforms an <see cref="Norlebex.MobileApps.WapLinkPlus.Protocols.Common.HiActionSide"/> to <see cref="Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.HiSide"/>.
        /// </summary>
        /// <param name="actionSide">The HiSide.</param>
        /// <returns></returns>
        private static HiSide ToHiSide(HiActionSide actionSide)
        {
            // Checked again even though every public caller already checks the side, so the
            // mapping stays safe if it is called from somewhere new.
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            switch (actionSide)
            {
                case HiActionSide.Both:
                    return HiSide.Both;

                case HiActionSide.Left:
                    return HiSide.Left;

                case HiActionSide.Right:
                    return HiSide.Right;

                // Reached only if HiActionSide gains a defined member that has no case here.
                default:
                    throw new ArgumentException("Unhandled ActionSide");
            }
        }

        /// <summary>
        /// Maps each app program id to the protocol id with the same name, one to one. A new member
        /// in either enum needs a case here, or SetProgramAsync throws.
        /// </summary>
        private static EndUserProgramId ToProgramId(Types.EndUserProgramId id)
        {
            Guard.ArgumentIsDefined(id, "id");
            switch (id)
            {
                case Types.EndUserProgramId.Auto:
                    return EndUserProgramId.Auto;

                case Types.EndUserProgramId.Manual01:
                    return EndUserProgramId.Manual01;

                case Types.EndUserProgramId.Manual02:
                    return EndUserProgramId.Manual02;

                case Types.EndUserProgramId.Manual03:
                    return EndUserProgramId.Manual03;

                case Types.EndUserProgramId.Manual04:
                    return EndUserProgramId.Manual04;

                case Types.EndUserProgramId.Manual05:
                    return EndUserProgramId.Manual05;

                case Types.EndUserProgramId.Manual06:
                    return EndUserProgramId.Manual06;

                case Types.EndUserProgramId.Manual07:
                    return EndUserProgramId.Manual07;

                case Types.EndUserProgramId.Manual08:
                    return EndUserProgramId.Manual08;

                case Types.EndUserProgramId.Manual09:
                    return EndUserProgramId.Manual09;

                case Types.EndUserProgramId.Manual10:
                    return EndUserProgramId.Manual10;

                case Types.EndUserProgramId.Manual11:
                    return EndUserProgramId.Manual11;

                case Types.EndUserProgramId.Manual12:
                    return EndUserProgramId.Manual12;

                case Types.EndUserProgramId.Manual13:
                    return EndUserProgramId.Manual13;

                case Types.EndUserProgramId.Manual14:
                    return EndUserProgramId.Manual14;

                case Types.EndUserProgramId.Manual15:
                    return EndUserProgramId.Manual15;

                case Types.EndUserProgramId.Manual16:
                    return EndUserProgramId.Manual16;

                case Types.EndUserProgramId.Mute:
                    return EndUserProgramId.Mute;

                case Types.EndUserProgramId.Home:
                    return EndUserProgramId.Home;
            }
            // Reached only by a defined value that has no case above, because undefined values are
            // rejected by the guard first.
            throw new ArgumentException();
        }

        /// <summary>
        /// Transforms a <see cref="Types.ZoomPosition"/> to <see cref="ZoomPosition"/>.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>The protocol zoom position.</returns>
        private static ZoomPosition ToZoomPosition(Types.ZoomPosition position)
        {
            // Unlike the other mappers, this one has no guard of its own and relies on
            // SetZoomAsync having checked the position.
            switch (position)
            {
                case Types.ZoomPosition.Auto:
                    return ZoomPosition.Auto;

                case Types.ZoomPosition.Left:
                    return ZoomPosition.Left;

                case Types.ZoomPosition.Right:
                    return ZoomPosition.Right;

                case Types.ZoomPosition.Front:
                    return ZoomPosition.Front;

                case Types.ZoomPosition.Back:
                    return ZoomPosition.Back;

                case Types.ZoomPosition.Neutral:
                    return ZoomPosition.Neutral;
            }
            throw new ArgumentException();
        }

        #endregion Static Private Methods
    }
}
