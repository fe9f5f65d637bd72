using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl;
using EndUserProgramId = Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId;
using HiSide = Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl.HiSide;
using Logger = Norlebex.MobileApps.Core.Logging.LogService;
using PapiRemoteControl = Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl;
using ZoomPosition = Norlebex.MobileApps.Model.Fitting.ZoomPosition;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1
{
    /// <summary>
    /// The RelayHiRemoteControl protocol is used to remote control end user programs, BEEP, and certain volume.
    /// </summary>
    internal sealed class RelayHiRemoteControlMaster
        : MasterProtocol<Norlebex.Wap.Papi.Protocols.IRelayHiRemoteControlMaster, IRelayHiRemoteControlMasterCallbacksExtension1>,
            IRelayHiRemoteControlMaster
    {
        /// <summary>
        /// Occurs when both hearing instruments respond to a command, switch to a new end user program (the one
        /// specified in the respective command or the following one), play an acknowledgement signal, and issue a
        /// callback to the remote control.
        /// </summary>
        public event EventHandler<EventArgs<IProgramChangeDescriptor>> ToggleProgramChanged;

        /// <summary>
        /// Occurs when hearing instruments enter the program that was last initiated by the remote control
        /// (either via remote command or by their own). The hearing instruments issue a callback to the remote control
        /// when they switch to the next program after they already switched to that program because they were put on
        /// the charger or because of a timeout.
        /// </summary>
        public event EventHandler<EventArgs<HiActionSide>> ToggleProgramMovedToNext;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayHiRemoteControlMaster"/> class.
        /// </summary>
        /// <param name="endpoint">A <see cref="IRelayHiRemoteControlMasterEndpoint"/> interface
        /// to set for sending and receiving Wap messages.</param>
        /// <param name="wapLock">A <see cref="AsyncLock"/> for synchronizing wap message writes.</param>
        /// <param name="protector">The <see cref="IProtocolExceptionProtector"/> to protect from exception raise.</param>
        public RelayHiRemoteControlMaster(
            IRelayHiRemoteControlMasterEndpoint endpoint,
            AsyncLock wapLock,
            IProtocolExceptionProtector protector)
            : base(endpoint, wapLock, protector)
        {
            // Handlers are attached in the constructor, so protocol callbacks are relayed from the
            // moment the instance exists. They are detached only in OnDisconnectedRaised, and
            // nothing shown attaches them again. An instance therefore raises no program-change
            // events after a disconnect.
            this.RegisterCallbackEventHandler();
        }

        /// <inheritdoc/>
        public override void OnDisconnectedRaised()
        {
            // The base handling runs before the handlers are removed. Whatever the base class does
            // on disconnect therefore happens while the relays are still attached.
            base.OnDisconnectedRaised();

            // Removing the handlers stops ProtocolCtrlCallbacks from keeping this instance
            // reachable and from relaying events after the disconnect. If this ran twice, the
            // second removal would change nothing, because removing a handler that is not attached
            // does nothing.
            this.UnregisterCallbackEventHandlers();
        }

        /// <summary>
        /// Sends a req to VolumeUp/VolumeDown to change the volume of the hearing instruments.
        /// </summary>
        /// <param name="direction">The volume direction.</param>
        /// <param name="actionSide">The <see cref="HiActionSide" />.</param>
        /// <returns>
        /// A task state object that is ready when operation is complete.
        /// </returns>
        /// <exception cref="WapLinkPlusException">If operation failed.</exception>
        public async Task ChangeVolumeAsync(VolumeDirection direction, HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(direction, nameof(direction));
            Guard.ArgumentIsDefined(actionSide, nameof(actionSide));

            // The connection is checked only after the arguments are validated. An invalid
            // argument therefore raises an argument exception even while disconnected, and nothing
            // reaches the endpoint.
            this.EnsureConnected();

            switch (direction)
            {
                case VolumeDirection.Increase:
                    {
                        Logger.Log(this, LogSeverity.Debug, "Sending VolumeUp Request.  ActionSide:{0}", actionSide);
                        // VolType.None is passed on every volume request in this class, so no
                        // caller can choose a volume type.
                        var rsp = await this.ProtectAsync(p => p.SendVolumeUpReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), VolType.None));
                        this.EnsureSuccessfulResult(rsp.status);
                    }

                    break;

                case VolumeDirection.Decrease:
                    {
                        Logger.Log(this, LogSeverity.Debug, "Sending VolumeDown Request.  ActionSide:{0}", actionSide);
                        var rsp = await this.ProtectAsync(p => p.SendVolumeDownReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), VolType.None));
                        this.EnsureSuccessfulResult(rsp.status);
                    }

                    break;

                // This is reached only if VolumeDirection gains a defined member that has no case
                // here, because the Guard above rejects undefined values.
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Sends a req to SetVolume to set the volume of the hearing instruments.
        /// </summary>
        /// <param name="volume">The volume value.</param>
        /// <param name="actionSide">The <see cref="HiActionSide" />.</param>
        /// <returns>
        /// A task state object that is ready when operation is complete.
        /// </returns>
        /// <exception cref="WapLinkPlusException">If operation failed.</exception>
        public async Task SetVolumeAsync(sbyte volume, HiActionSide actionSide = HiActionSide.Both)
        {
            // volume is passed on unchanged, with no range check. The full sbyte range from -128
            // to 127 reaches the request, and any limit is left to the hearing instruments and the
            // status they return.
            Guard.ArgumentIsDefined(actionSide, nameof(actionSide));

            this.EnsureConnected();

            Logger.Log(this, LogSeverity.Debug, "Sending SetVolume Request. Volume:{0} ActionSide:{1}", volume, actionSide);
            // The timeout on every request in this class comes from
            // Configuration.WapLinkPlusTimeoutMilliseconds, so changing that setting changes the
            // timeout for all commands at once.
            var rsp = await this.ProtectAsync(p => p.SendSetVolumeReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), VolType.None, volume));
            this.EnsureSuccessfulResult(rsp.status);
        }

        /// <summary>
        /// Sends a req to MicMute/MicUnmute to mute hearing instruments microphone.
        /// </summary>
        /// <param name="mute">If true, then mute, otherwise unmute.</param>
        /// <param name="actionSide">The <see cref="HiActionSide" />.</param>
        /// <returns>
        /// A task state object that is ready when operation is complete.
        /// </returns>
        /// <exception cref="WapLinkPlusException">If operation failed.</exception>
        public async Task MuteMicAsync(bool mute, HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, nameof(actionSide));

            this.EnsureConnected();

            if (mute)
            {
                Logger.Log(this, LogSeverity.Debug, "Sending Mute Request. ActionSide:{0}", actionSide);
                // Mute and unmute are separate request types rather than one request with a flag,
                // so each branch checks its own response.
                var mutePaylodRsp = await this.ProtectAsync(p => p.SendMicMuteReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide)));
                this.EnsureSuccessfulResult(mutePaylodRsp.status);
            }
            else
            {
                Logger.Log(this, LogSeverity.Debug, "Sending Unmute Request. ActionSide:{0}", actionSide);
                var mutePaylodRsp = await this.ProtectAsync(p => p.SendMicUnmuteReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide)));
                this.EnsureSuccessfulResult(mutePaylodRsp.status);
            }
        }

        /// <summary>
        /// Sends a req to SetZoom to set the zoom position of the hearing instruments.
        /// </summary>
        /// <param name="position">Requested zoom position.</param>
        /// <returns>
        /// A task state object that is ready when operation is complete.
        /// </returns>
        /// <exception cref="WapLinkPlusException">If operation failed.</exception>
        public async Task SetZoomAsync(ZoomPosition position)
        {
            Guard.ArgumentIsDefined(position, nameof(position));

            this.EnsureConnected();

            Logger.Log(this, LogSeverity.Debug, "Sending SetZoom Request. ZoomPosition:{0}", position);
            var rsp = await this.ProtectAsync(p => p.SendSetZoomReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToZoomPosition(position)));
            this.EnsureSuccessfulResult(rsp.status);
        }

        /// <summary>
        /// Sends a req to SetProgramNext to indicate that hearing instruments should switch to the next
        /// end user program.
        /// </summary>
        /// <param name="actionSide">The <see cref="HiActionSide" />.</param>
        /// <returns>
        /// A task state object that is ready when operation is complete.
        /// </returns>
        /// <exception cref="WapLinkPlusException">If operation failed.</exception>
        public async Task SetNextProgramAsync(HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, nameof(actionSide));

            this.EnsureConnected();

            Logger.Log(this, LogSeverity.Debug, "Sending SetNextProgram Request. ActionSide:{0}", actionSide);
            var rsp = await this.ProtectAsync(p => p.SendSetProgramNextReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide)));
            this.EnsureSuccessfulResult(rsp.status);
        }

        /// <summary>
        /// Sends a req to SetProgram to indicate that hearing instruments should switch
        /// to the specified end user program.
        /// </summary>
        /// <param name="program">The program to switch to.</param>
        /// <param name="actionSide">The <see cref="HiActionSide" />.</param>
        /// <returns>
        /// A task state object that is ready when operation is complete.
        /// </returns>
        /// <exception cref="WapLinkPlusException">If operation failed.</exception>
        public async Task SetProgramAsync(Types.EndUserProgramId program, HiActionSide actionSide = HiActionSide.Both)
        {
            // program is not checked here. ToProgramId runs Guard.ArgumentIsDefined on it inside
            // the ProtectAsync lambda, so an undefined program is rejected only after
            // EnsureConnected has passed.
            Guard.ArgumentIsDefined(actionSide, nameof(actionSide));

            this.EnsureConnected();

            Logger.Log(this, LogSeverity.Debug, "Sending SetProgram Request. Program:{0} ActionSide:{1}", program, actionSide);
            // ToProgramId is called inside the lambda given to ProtectAsync, so its
            // ArgumentException is raised within that protected call and not before it.
            var rsp = await this.ProtectAsync(p => p.SendSetProgramReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), ToProgramId(program)));
            this.EnsureSuccessfulResult(rsp.status);
        }

        /// <summary>
        /// Sends a req to SendBeep2 to play a beep tone on the hearing instruments.
        /// </summary>
        /// <param name="actionSide">The <see cref="HiActionSide" />.</param>
        /// <returns>
        /// A task state object that is ready when operation is complete.
        /// </returns>
        /// <exception cref="WapLinkPlusException">If operation failed.</exception>
        public async Task SendBeepAsync(HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, nameof(actionSide));

            this.EnsureConnected();

            // The tone number 1 is logged and sent as the same literal, so the log line always
            // matches the request. Both places must change together.
            Logger.Log(this, LogSeverity.Debug, "Sending SendBeep Request. Tone:{0} ActionSide:{1}", 1, actionSide);
            // The last argument is the tone, fixed at 1, so callers cannot pick a tone. This uses
            // the SendBeep2 request rather than any other beep request.
            var rsp = await this.ProtectAsync(p => p.SendSendBeep2Req(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), 1));
            this.EnsureSuccessfulResult(rsp.status);
        }

        /// <summary>
        /// This repeats the Guard check the public methods already make, so the mapping also holds
        /// for any other caller. The default branch is reached only if HiActionSide gains a defined
        /// member with no case here.
        /// </summary>
        private static HiSide ToHiSide(HiActionSide actionSide)
        {
            Guard.ArgumentIsDefined(actionSide, nameof(actionSide));

            switch (actionSide)
            {
                case HiActionSide.Both:
                    return HiSide.Both;
                case HiActionSide.Left:
                    return HiSide.Left;
                case HiActionSide.Right:
                    return HiSide.Right;
                default:
                    throw new ArgumentException("Unhandled ActionSide");
            }
        }

        /// <summary>
        /// This maps each local program id one by one onto the protocol enum of the same name. Each
        /// member of the local enum needs a case here, or requests for it throw ArgumentException.
        /// </summary>
        private static PapiRemoteControl.EndUserProgramId ToProgramId(EndUserProgramId id)
        {
            Guard.ArgumentIsDefined(id, nameof(id));
            switch (id)
            {
                case EndUserProgramId.Auto:
                    return PapiRemoteControl.EndUserProgramId.Auto;
                case EndUserProgramId.Manual01:
                    return PapiRemoteControl.EndUserProgramId.Manual01;
                case EndUserProgramId.Manual02:
                    return PapiRemoteControl.EndUserProgramId.Manual02;
                case EndUserProgramId.Manual03:
                    return PapiRemoteControl.EndUserProgramId.Manual03;
                case EndUserProgramId.Manual04:
                    return PapiRemoteControl.EndUserProgramId.Manual04;
                case EndUserProgramId.Manual05:
                    return PapiRemoteControl.EndUserProgramId.Manual05;
                case EndUserProgramId.Manual06:
                    return PapiRemoteControl.EndUserProgramId.Manual06;
                case EndUserProgramId.Manual07:
                    return PapiRemoteControl.EndUserProgramId.Manual07;
                case EndUserProgramId.Manual08:
                    return PapiRemoteControl.EndUserProgramId.Manual08;
                case EndUserProgramId.Manual09:
                    return PapiRemoteControl.EndUserProgramId.Manual09;
                case EndUserProgramId.Manual10:
                    return PapiRemoteControl.EndUserProgramId.Manual10;
                case EndUserProgramId.Manual11:
                    return PapiRemoteControl.EndUserProgramId.Manual11;
                case EndUserProgramId.Manual12:
                    return PapiRemoteControl.EndUserProgramId.Manual12;
                case EndUserProgramId.Manual13:
                    return PapiRemoteControl.EndUserProgramId.Manual13;
                case EndUserProgramId.Manual14:
                    return PapiRemoteControl.EndUserProgramId.Manual14;
                case EndUserProgramId.Manual15:
                    return PapiRemoteControl.EndUserProgramId.Manual15;
                case EndUserProgramId.Manual16:
                    return PapiRemoteControl.EndUserProgramId.Manual16;
                case EndUserProgramId.Mute:
                    return PapiRemoteControl.EndUserProgramId.Mute;
                case EndUserProgramId.Home:
                    return PapiRemoteControl.EndUserProgramId.Home;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Only ToZoomPosition skips the Guard call, so the argument is checked only by the switch
        /// below. An undefined value reaches the default branch and throws ArgumentException.
        /// SetZoomAsync has already run Guard.ArgumentIsDefined on the same value before it gets
        /// here.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Must not be checked")]
        private static PapiRemoteControl.ZoomPosition ToZoomPosition(ZoomPosition position)
        {
            switch (position)
            {
                case ZoomPosition.Narrow:
                    return PapiRemoteControl.ZoomPosition.Narrow;
                case ZoomPosition.Normal:
                    return PapiRemoteControl.ZoomPosition.Normal;
                case ZoomPosition.Medium:
                    return PapiRemoteControl.ZoomPosition.Medium;
                case ZoomPosition.Wide:
                    return PapiRemoteControl.ZoomPosition.Wide;
                case ZoomPosition.W495:
                    return PapiRemoteControl.ZoomPosition.W495;
                case ZoomPosition.Wide90:
                    return PapiRemoteControl.ZoomPosition.Wide90;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// CallerMemberName fills callerName with the name of the calling method, such as
        /// "SetVolumeAsync". Any status other than Result.Success becomes a WapLinkPlusException
        /// that names that method. Callers therefore see one exception type for a refused command,
        /// separate from the argument exceptions thrown before anything is sent.
        /// </summary>
        private void EnsureSuccessfulResult(Result result, [System.Runtime.CompilerServices.CallerMemberName] string callerName = null)
        {
            // callerName is null only when a caller passes null on purpose. Without a caller name
            // the exception message would not say which request failed.
            Guard.ArgumentNotNull(callerName, nameof(callerName));

            if (result != Result.Success)
            {
                throw new WapLinkPlusException($"{callerName} responded with failure.");
            }
        }

        /// <summary>
        /// Attaching handlers is paired member for member with UnregisterCallbackEventHandlers. Any
        /// handler added here must also be removed there, or it stays attached after a disconnect.
        /// </summary>
        private void RegisterCallbackEventHandler()
        {
            this.ProtocolCtrlCallbacks.ToggleProgramChanged += this.OnToggleProgramChanged;
            this.ProtocolCtrlCallbacks.ToggleProgramMovedToNext += this.OnToggleProgramMovedToNext;
        }

        private void UnregisterCallbackEventHandlers()
        {
            this.ProtocolCtrlCallbacks.ToggleProgramChanged -= this.OnToggleProgramChanged;
            this.ProtocolCtrlCallbacks.ToggleProgramMovedToNext -= this.OnToggleProgramMovedToNext;
        }

        /// <summary>
        /// Relays the callback <see cref="IProtocolCtrlCallbacks.ToggleProgramMovedToNext"/> callback.
        /// </summary>
        /// <param name="sender">Ignored, just relayed.</param>
        /// <param name="e">Content to be relayed.</param>
        private void OnToggleProgramMovedToNext(object sender, EventArgs<HiActionSide> e)
        {
            // The event is raised with this instance as the sender in place of the protocol's
            // sender, while the event arguments are passed on unchanged.
            this.ToggleProgramMovedToNext.Notify(this, e);
        }

        /// <summary>
        /// Relays the callback <see cref="IProtocolCtrlCallbacks.ToggleProgramChanged"/> callback.
        /// </summary>
        /// <param name="sender">Ignored, just relayed.</param>
        /// <param name="e">Content to be relayed.</param>
        private void OnToggleProgramChanged(object sender, EventArgs<IProgramChangeDescriptor> e)
        {
            // This works like the relay above. Subscribers see this instance as the sender and
            // receive the IProgramChangeDescriptor exactly as the protocol delivered it.
            this.ToggleProgramChanged.Notify(this, e);
        }
    }
}
