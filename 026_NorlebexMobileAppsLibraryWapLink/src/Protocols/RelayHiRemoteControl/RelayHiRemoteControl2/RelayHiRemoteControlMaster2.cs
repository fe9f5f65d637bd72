/*
 * Sends remote-control requests over a master protocol connection and forwards two device callback
 * events to its own subscribers. Each request method validates its arguments and calls
 * EnsureConnected. It then maps library enums to the protocol definition enums and sends the
 * request through ProtectAsync with the configured timeout. Finally it turns any non-Ok response
 * status into a WapLinkPlusException. The callback handlers are attached in the constructor and
 * detached when the base class raises a disconnect, so forwarding only runs between those two
 * points.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;
using Platform.Model.Shared;
using WapLinkPlusDefinitions = Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2
{
    /// <summary>
    /// The base class supplies ProtectAsync, EnsureConnected and ProtocolCtrlCallbacks, which every
    /// method below depends on.
    /// </summary>
    internal sealed class RelayHiRemoteControlMaster2 : MasterProtocol<IRelayHiRemoteControl_2Master, IRelayHiRemoteControlMasterCallbacksExtension1>, IRelayHiRemoteControlMaster2
    {
        #region Constructors

        public RelayHiRemoteControlMaster2(IRelayHiRemoteControlMaster2Endpoint endpoint, AsyncLock wapLock, IProtocolExceptionProtector protector)
            : base(endpoint, wapLock, protector)
        {
            // Subscribing here means forwarding starts as soon as the instance exists. The
            // matching removal happens only in OnDisconnectedRaised.
            RegisterCallbackEventHandler();
        }

        #endregion

        #region Public Methods

        public override void OnDisconnectedRaised()
        {
            // The base disconnect handling runs first. After it, the handlers are removed so the
            // callback object's event delegates no longer reference this instance.
            base.OnDisconnectedRaised();

            UnregisterCallbackEventHandlers();
        }

        /// <summary>
        /// Steps the volume one notch up or down rather than to a level. Arguments are checked
        /// before the connection, so an undefined enum fails with an argument error even when
        /// disconnected.
        /// </summary>
        public async Task ChangeVolumeAsync(VolumeDirection direction, HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(direction, "direction");
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            EnsureConnected();

            // The final else is reached only if VolumeDirection has a defined value other than Up
            // and Down that passes the Guard check above.
            if (direction == VolumeDirection.Up)
            {
                LogService.Log(this, LogSeverity.Report, "Sending VolumeUp Request.  ActionSide:{0}", actionSide);
                // ProtectAsync invokes the lambda with the protocol master. VolType.Sound is
                // fixed, so callers of this method can only step the sound volume.
                var response = await ProtectAsync(p => p.SendVolumeUpReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), WapLinkPlusDefinitions.VolType.Sound));
                // On failure the exception text names ChangeVolumeAsync, because
                // EnsureSuccessfulResult takes its caller's name automatically.
                EnsureSuccessfulResult(response.status);
            }
            else if (direction == VolumeDirection.Down)
            {
                LogService.Log(this, LogSeverity.Report, "Sending VolumeDown Request.  ActionSide:{0}", actionSide);
                var response = await ProtectAsync(p => p.SendVolumeDownReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), WapLinkPlusDefinitions.VolType.Sound));
                EnsureSuccessfulResult(response.status);
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// The sbyte volume is passed through unchanged with no range check here. Any value from
        /// -128 to 127 is sent, and it is left to the responder to reject values it does not
        /// accept.
        /// </summary>
        public async Task SetVolumeAsync(sbyte volume, HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            EnsureConnected();

            LogService.Log(this, LogSeverity.Report, "Sending SetVolume Request. Volume:{0} ActionSide:{1}", volume, actionSide);

            var response = await ProtectAsync(p => p.SendSetVolumeReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), WapLinkPlusDefinitions.VolType.Sound, volume));

            EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// A single flag selects between two distinct requests: true sends SendMicMuteReq, false
        /// sends SendMicUnmuteReq. Both target the chosen side.
        /// </summary>
        public async Task MuteMicAsync(bool mute, HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            EnsureConnected();

            if (mute)
            {
                LogService.Log(this, LogSeverity.Report, "Sending Mute Request. ActionSide:{0}", actionSide);
                var response = await ProtectAsync(p => p.SendMicMuteReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide)));
                EnsureSuccessfulResult(response.status);
            }
            else
            {
                LogService.Log(this, LogSeverity.Report, "Sending Unmute Request. ActionSide:{0}", actionSide);
                var response = await ProtectAsync(p => p.SendMicUnmuteReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide)));
                EnsureSuccessfulResult(response.status);
            }
        }

        /// <summary>
        /// Unlike the other requests, zoom carries no side argument.
        /// </summary>
        public async Task SetZoomAsync(ZoomPosition position)
        {
            Guard.ArgumentIsDefined(position, "position");
            EnsureConnected();

            LogService.Log(this, LogSeverity.Report, "Sending SetZoom Request. ZoomPosition:{0}", position);

            // ToZoomPosition renumbers the positions, so for example Front3 is sent as ZoomFront2
            // and Back6 as ZoomBack3.
            var response = await ProtectAsync(p => p.SendSetZoomReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToZoomPosition(position)));

            EnsureSuccessfulResult(response.status);
        }

        public async Task SetNextProgramAsync(HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            EnsureConnected();

            LogService.Log(this, LogSeverity.Report, "Sending SetNextProgram Request. ActionSide:{0}", actionSide);

            var response = await ProtectAsync(p => p.SendSetProgramNextReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide)));

            EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// The program argument is not guarded here. It is validated inside ToProgramId, which runs
        /// within the lambda handed to ProtectAsync, so that check happens after EnsureConnected
        /// and after the log line.
        /// </summary>
        public async Task SetProgramAsync(EndUserProgramId program, HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            EnsureConnected();

            LogService.Log(this, LogSeverity.Report, "Sending SetProgram Request. Program:{0} ActionSide:{1}", program, actionSide);

            var response = await ProtectAsync(p => p.SendSetProgramReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), ToProgramId(program)));

            EnsureSuccessfulResult(response.status);
        }

        public async Task SendBeepAsync(HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            EnsureConnected();
            // The tone is fixed, so callers cannot choose one. The same constant is logged and
            // sent.
            const byte tone = 1;

            LogService.Log(this, LogSeverity.Report, "Sending SendBeep Request. Tone:{0} ActionSide:{1}", tone, actionSide);

            var response = await ProtectAsync(p => p.SendSendBeepReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), tone));

            EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// The balance index is sent as given, with no range check and no side argument.
        /// </summary>
        public async Task SetBalanceIndexAsync(byte balanceIndex)
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Report, "Sending SetBalanceIndex Request. BalanceIndex:{0}", balanceIndex);

            var response = await ProtectAsync(p => p.SendSetBalanceIndexReq(Configuration.WapLinkPlusTimeoutMilliseconds, balanceIndex));

            EnsureSuccessfulResult(response.status);
        }
        /// <summary>
        /// Both properties return fixed values on every read. Nothing in this class uses them
        /// itself.
        /// </summary>
        public byte CrosMuteBalancePosition { get { return 12; } }
        public byte HiMuteBalancePosition { get { return 0; } }
        

        #endregion

        #region Public Events

        /// <summary>
        /// Raised with this instance as sender and the same event args received from
        /// ProtocolCtrlCallbacks.
        /// </summary>
        public event EventHandler<EventArgs<IProgramChangeDescriptor>> ToggleProgramChanged;

        public event EventHandler<EventArgs<HiActionSide>> ToggleProgramMovedToNext;

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Maps Both, Left and Right one to one. Any other defined HiActionSide value passes the
        /// Guard and then throws in the default branch.
        /// </summary>
        private static WapLinkPlusDefinitions.HiSide ToHiSide(HiActionSide actionSide)
        {
            Guard.ArgumentIsDefined(actionSide, "actionSide");

            switch (actionSide)
            {
                case HiActionSide.Both: return WapLinkPlusDefinitions.HiSide.HiBoth;
                case HiActionSide.Left: return WapLinkPlusDefinitions.HiSide.HiLeft;
                case HiActionSide.Right: return WapLinkPlusDefinitions.HiSide.HiRight;
                default: throw new ArgumentException("Unhandled ActionSide");
            }
        }

        /// <summary>
        /// Maps Auto, Manual01 to Manual16, Mute and Home one to one onto the protocol enum. The
        /// full type name on the parameter keeps the library enum apart from the protocol enum that
        /// shares its name.
        /// </summary>
        private static WapLinkPlusDefinitions.EndUserProgramId ToProgramId(Protocols.RelayHiRemoteControl.Types.EndUserProgramId id)
        {
            Guard.ArgumentIsDefined(id, "id");

            switch (id)
            {
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Auto: return WapLinkPlusDefinitions.EndUserProgramId.auto;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual01: return WapLinkPlusDefinitions.EndUserProgramId.manual01;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual02: return WapLinkPlusDefinitions.EndUserProgramId.manual02;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual03: return WapLinkPlusDefinitions.EndUserProgramId.manual03;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual04: return WapLinkPlusDefinitions.EndUserProgramId.manual04;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual05: return WapLinkPlusDefinitions.EndUserProgramId.manual05;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual06: return WapLinkPlusDefinitions.EndUserProgramId.manual06;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual07: return WapLinkPlusDefinitions.EndUserProgramId.manual07;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual08: return WapLinkPlusDefinitions.EndUserProgramId.manual08;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual09: return WapLinkPlusDefinitions.EndUserProgramId.manual09;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual10: return WapLinkPlusDefinitions.EndUserProgramId.manual10;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual11: return WapLinkPlusDefinitions.EndUserProgramId.manual11;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual12: return WapLinkPlusDefinitions.EndUserProgramId.manual12;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual13: return WapLinkPlusDefinitions.EndUserProgramId.manual13;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual14: return WapLinkPlusDefinitions.EndUserProgramId.manual14;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual15: return WapLinkPlusDefinitions.EndUserProgramId.manual15;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Manual16: return WapLinkPlusDefinitions.EndUserProgramId.manual16;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Mute: return WapLinkPlusDefinitions.EndUserProgramId.mute;
                case Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Home: return WapLinkPlusDefinitions.EndUserProgramId.home;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// There is no Guard here, so an undefined value goes straight to the default branch and
        /// throws ArgumentException. The library names count 1, 3 and 6 while the protocol names
        /// count 1, 2 and 3.
        /// </summary>
        private static WapLinkPlusDefinitions.ZoomPosition ToZoomPosition(ZoomPosition position)
        {
            switch (position)
            {
                case ZoomPosition.Front1: return WapLinkPlusDefinitions.ZoomPosition.ZoomFront1;
                case ZoomPosition.Front3: return WapLinkPlusDefinitions.ZoomPosition.ZoomFront2;
                case ZoomPosition.Front6: return WapLinkPlusDefinitions.ZoomPosition.ZoomFront3;
                case ZoomPosition.Back1: return WapLinkPlusDefinitions.ZoomPosition.ZoomBack1;
                case ZoomPosition.Back3: return WapLinkPlusDefinitions.ZoomPosition.ZoomBack2;
                case ZoomPosition.Back6: return WapLinkPlusDefinitions.ZoomPosition.ZoomBack3;
                default: throw new ArgumentException();
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Any Result other than Ok throws; nothing else in the response is examined. callerName is
        /// filled by the compiler, so a failed SetZoomAsync produces "SetZoomAsync responded with
        /// failure." InvariantCulture keeps the text independent of the device locale.
        /// </summary>
        private void EnsureSuccessfulResult(WapLinkPlusDefinitions.Result result, [System.Runtime.CompilerServices.CallerMemberName] string callerName = null)
        {
            Guard.ArgumentNotNull(callerName, "callerName");

            if (result != WapLinkPlusDefinitions.Result.Ok)
            {
                throw new WapLinkPlusException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} responded with failure.", callerName));
            }
        }

        /// <summary>
        /// These two subscriptions must stay paired with the removals in
        /// UnregisterCallbackEventHandlers. Otherwise a handler would remain attached after
        /// disconnect.
        /// </summary>
        private void RegisterCallbackEventHandler()
        {
            ProtocolCtrlCallbacks.ToggleProgramChanged += OnToggleProgramChanged;
            ProtocolCtrlCallbacks.ToggleProgramMovedToNext += OnToggleProgramMovedToNext;
        }

        /// <summary>
        /// Removal uses the same method groups as registration, so the delegates compare equal and
        /// are actually detached.
        /// </summary>
        private void UnregisterCallbackEventHandlers()
        {
            ProtocolCtrlCallbacks.ToggleProgramChanged -= OnToggleProgramChanged;
            ProtocolCtrlCallbacks.ToggleProgramMovedToNext -= OnToggleProgramMovedToNext;
        }

        #endregion

        #region Event Handlers

        private void OnToggleProgramMovedToNext(object sender, EventArgs<HiActionSide> e)
        {
            // Re-raises the event with this master as sender, passing the original args, including
            // the side, through unchanged.
            ToggleProgramMovedToNext.Notify(this, e);
        }

        private void OnToggleProgramChanged(object sender, EventArgs<IProgramChangeDescriptor> e)
        {
            // Same forwarding as above for program changes: the descriptor arrives untouched and
            // the sender becomes this instance.
            ToggleProgramChanged.Notify(this, e);
        }

        #endregion
    }
}
