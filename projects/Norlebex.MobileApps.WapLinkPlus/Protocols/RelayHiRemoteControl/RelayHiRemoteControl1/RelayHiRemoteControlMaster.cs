namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1
{
    using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
    using Core;
    using Core.Common.Events;
    using Core.Logging;
    using Core.Threading;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;

    internal sealed class RelayHiRemoteControlMaster
        : MasterProtocol<Wap.Papi.Protocols.IRelayHiRemoteControlMaster, Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common.IRelayHiRemoteControlMasterCallbacksExtension1>, IRelayHiRemoteControlMaster
    {
        ///<exception cref="ArgumentNullException"><code>endpoint</code> is <see langword="null"/>.
        /// <para>- OR -</para><para><code>wapLock</code> is <see langword="null"/>.</para></exception>
        public RelayHiRemoteControlMaster(IRelayHiRemoteControlMasterEndpoint endpoint, AsyncLock wapLock, IProtocolExceptionProtector protector)
            : base(endpoint, wapLock, protector)
        {
            // Handlers are attached once, here. OnDisconnectedRaised detaches them and nothing
            // attaches them again, so this instance stops forwarding program notifications after a
            // disconnect.
            RegisterCallbackEventHandler();
        }

        public override void OnDisconnectedRaised()
        {
            // The base disconnect handling runs before the callback handlers are detached. Keep
            // that order so base cleanup still happens even if detaching throws.
            base.OnDisconnectedRaised();

            UnregisterCallbackEventHandlers();
        }

        /// <summary>Occurs when the toggle program callback of the slave protocol is raised.</summary>
        /// <remarks>To be notified of any exceptions that occur during the processing of an event handler, you need to register a callback
        /// with the <see cref="CallbackExceptionHandler"/> property.</remarks>
        public event EventHandler<EventArgs<IProgramChangeDescriptor>> ToggleProgramChanged;

        /// <summary>Occurs when the toggle program moved to next callback of the slave protocol is raised.</summary>
        /// <remarks>To be notified of any exceptions that occur during the processing of an event handler, you need to register a callback
        /// with the <see cref="CallbackExceptionHandler"/> property.</remarks>
        public event EventHandler<EventArgs<HiActionSide>> ToggleProgramMovedToNext;

        ///<exception cref="BusyException">The WapLinkPlus library is already connected to a slave and is currently engaged in another action.</exception>
        ///<exception cref="DisconnectedException">The connection to the WapLinkPlus library is lost.</exception>
        ///<exception cref="TimeoutException">No response from the WapLinkPlus library was received within the configured period of time.
        /// <para>- OR -</para><para>For one-way commands, no response was received within a certain period of time.</para></exception>
        ///<exception cref="WapLinkPlusException">The slave responded with an error status code.
        /// <para>- OR -</para><para>The requested item is not available on the slave.</para>
        /// <para>- OR -</para><para>The wrong implementation of an interface is detected.</para></exception>
        ///<exception cref="ArgumentOutOfRangeException"><paramref name="direction"/> is not defined.
        /// <para>- OR -</para>
        /// <para><paramref name="actionSide"/> is not defined.</para></exception>
        public async Task ChangeVolumeAsync(VolumeDirection direction, HiActionSide actionSide = HiActionSide.Both)
        {
            // Both enums are validated before the connection check, so bad arguments fail even
            // when disconnected.
            Guard.ArgumentIsDefined(direction, "direction");
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            // Connection is checked before anything is logged or sent, so a disconnected instance
            // throws without touching the endpoint.
            EnsureConnected();

            switch (direction)
            {
                case VolumeDirection.Up:
                    {
                        LogService.Log(this, LogSeverity.Debug, "Sending VolumeUp Request.  ActionSide:{0}", actionSide);
                        // The request runs inside ProtectAsync with the timeout taken from
                        // Configuration on every call, so a change to the setting applies to the
                        // next request.
                        var response = await ProtectAsync(p => p.SendVolumeUpReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), Wap.Papi.Protocols.RelayHiRemoteControl.VolType.Default));
                        // The response status is checked only after the awaited request completes.
                        // Transport errors surface from ProtectAsync before this point.
                        EnsureSuccessfulResult(response.status);
                        break;
                    }
                case VolumeDirection.Down:
                    {
                        LogService.Log(this, LogSeverity.Debug, "Sending VolumeDown Request.  ActionSide:{0}", actionSide);
                        var response = await ProtectAsync(p => p.SendVolumeDownReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), Wap.Papi.Protocols.RelayHiRemoteControl.VolType.Default));
                        EnsureSuccessfulResult(response.status);
                        break;
                    }
                default:
                    // This is reached only for a defined VolumeDirection that has no case. The
                    // guard above already rejects undefined values.
                    throw new ArgumentException();
            }
        }

        ///<exception cref="BusyException">The WapLinkPlus library is already connected to a slave and is currently engaged in another action.</exception>
        ///<exception cref="DisconnectedException">The connection to the WapLinkPlus library is lost.</exception>
        ///<exception cref="TimeoutException">No response from the WapLinkPlus library was received within the configured period of time.
        /// <para>- OR -</para><para>For one-way commands, no response was received within a certain period of time.</para></exception>
        ///<exception cref="WapLinkPlusException">The slave responded with an error status code.
        /// <para>- OR -</para><para>The requested item is not available on the slave.</para>
        /// <para>- OR -</para><para>The wrong implementation of an interface is detected.</para></exception>
        ///<exception cref="ArgumentOutOfRangeException"><paramref name="actionSide"/> is not defined.</exception>
        public async Task SetVolumeAsync(sbyte volume, HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            EnsureConnected();

            // The volume is passed on as given. There is no range check here, so any sbyte value
            // from -128 to 127 reaches the relay.
            LogService.Log(this, LogSeverity.Debug, "Sending SetVolume Request. Volume:{0} ActionSide:{1}", volume, actionSide);
            // This request carries the Default volume type, the same as the up and down requests.
            var response = await ProtectAsync(p => p.SendSetVolumeReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), Wap.Papi.Protocols.RelayHiRemoteControl.VolType.Default, volume));
            EnsureSuccessfulResult(response.status);
        }

        ///<exception cref="BusyException">The WapLinkPlus library is already connected to a slave and is currently engaged in another action.</exception>
        ///<exception cref="DisconnectedException">The connection to the WapLinkPlus library is lost.</exception>
        ///<exception cref="TimeoutException">No response from the WapLinkPlus library was received within the configured period of time.
        /// <para>- OR -</para><para>For one-way commands, no response was received within a certain period of time.</para></exception>
        ///<exception cref="WapLinkPlusException">The slave responded with an error status code.
        /// <para>- OR -</para><para>The requested item is not available on the slave.</para>
        /// <para>- OR -</para><para>The wrong implementation of an interface is detected.</para></exception>
        ///<exception cref="ArgumentOutOfRangeException"><paramref name="actionSide"/> is not defined.</exception>
        public async Task MuteMicAsync(bool mute, HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            EnsureConnected();

            // Mute and unmute are separate requests rather than one request with a flag.
            if (mute)
            {
                LogService.Log(this, LogSeverity.Debug, "Sending Mute Request. ActionSide:{0}", actionSide);
                var response = await ProtectAsync(p => p.SendMicMuteReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide)));
                EnsureSuccessfulResult(response.status);
            }
            else
            {
                LogService.Log(this, LogSeverity.Debug, "Sending Unmute Request. ActionSide:{0}", actionSide);
                var response = await ProtectAsync(p => p.SendMicUnmuteReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide)));
                EnsureSuccessfulResult(response.status);
            }
        }

        ///<exception cref="BusyException">The WapLinkPlus library is already connected to a slave and is currently engaged in another action.</exception>
        ///<exception cref="DisconnectedException">The connection to the WapLinkPlus library is lost.</exception>
        ///<exception cref="TimeoutException">No response from the WapLinkPlus library was received within the configured period of time.
        /// <para>- OR -</para><para>For one-way commands, no response was received within a certain period of time.</para></exception>
        ///<exception cref="WapLinkPlusException">The slave responded with an error status code.
        /// <para>- OR -</para><para>The requested item is not available on the slave.</para>
        /// <para>- OR -</para><para>The wrong implementation of an interface is detected.</para></exception>
        ///<exception cref="ArgumentOutOfRangeException"><paramref name="position"/> is not defined.</exception>
        public async Task SetZoomAsync(ZoomPosition position)
        {
            // ToZoomPosition has no guard of its own and relies on this check to reject undefined
            // positions.
            Guard.ArgumentIsDefined(position, "position");
            EnsureConnected();

            LogService.Log(this, LogSeverity.Debug, "Sending SetZoom Request. ZoomPosition:{0}", position);
            var response = await ProtectAsync(p => p.SendSetZoomReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToZoomPosition(position)));
            EnsureSuccessfulResult(response.status);
        }

        ///<exception cref="BusyException">The WapLinkPlus library is already connected to a slave and is currently engaged in another action.</exception>
        ///<exception cref="DisconnectedException">The connection to the WapLinkPlus library is lost.</exception>
        ///<exception cref="TimeoutException">No response from the WapLinkPlus library was received within the configured period of time.
        /// <para>- OR -</para><para>For one-way commands, no response was received within a certain period of time.</para></exception>
        ///<exception cref="WapLinkPlusException">The slave responded with an error status code.
        /// <para>- OR -</para><para>The requested item is not available on the slave.</para>
        /// <para>- OR -</para><para>The wrong implementation of an interface is detected.</para></exception>
        ///<exception cref="ArgumentOutOfRangeException"><paramref name="actionSide"/> is not defined.</exception>
        public async Task SetNextProgramAsync(HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            EnsureConnected();

            LogService.Log(this, LogSeverity.Debug, "Sending SetNextProgram Request. ActionSide:{0}", actionSide);
            var response = await ProtectAsync(p => p.SendSetProgramNextReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide)));
            EnsureSuccessfulResult(response.status);
        }

        ///<exception cref="BusyException">The WapLinkPlus library is already connected to a slave and is currently engaged in another action.</exception>
        ///<exception cref="DisconnectedException">The connection to the WapLinkPlus library is lost.</exception>
        ///<exception cref="TimeoutException">No response from the WapLinkPlus library was received within the configured period of time.
        /// <para>- OR -</para><para>For one-way commands, no response was received within a certain period of time.</para></exception>
        ///<exception cref="WapLinkPlusException">The slave responded with an error status code.
        /// <para>- OR -</para><para>The requested item is not available on the slave.</para>
        /// <para>- OR -</para><para>The wrong implementation of an interface is detected.</para></exception>
        ///<exception cref="ArgumentOutOfRangeException"><paramref name="program"/> is not defined.
        /// <para>- OR -</para>
        /// <para><paramref name="actionSide"/> is not defined.</para></exception>
        public async Task SetProgramAsync(EndUserProgramId program, HiActionSide actionSide = HiActionSide.Both)
        {
            // Only the side is checked up front. An undefined program is rejected by ToProgramId,
            // which runs inside the ProtectAsync delegate, so that check happens after
            // EnsureConnected.
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            EnsureConnected();

            LogService.Log(this, LogSeverity.Debug, "Sending SetProgram Request. Program:{0} ActionSide:{1}", program, actionSide);
            var response = await ProtectAsync(p => p.SendSetProgramReq(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), ToProgramId(program)));
            EnsureSuccessfulResult(response.status);
        }

        ///<exception cref="BusyException">The WapLinkPlus library is already connected to a slave and is currently engaged in another action.</exception>
        ///<exception cref="DisconnectedException">The connection to the WapLinkPlus library is lost.</exception>
        ///<exception cref="TimeoutException">No response from the WapLinkPlus library was received within the configured period of time.
        /// <para>- OR -</para><para>For one-way commands, no response was received within a certain period of time.</para></exception>
        ///<exception cref="WapLinkPlusException">The slave responded with an error status code.
        /// <para>- OR -</para><para>The requested item is not available on the slave.</para>
        /// <para>- OR -</para><para>The wrong implementation of an interface is detected.</para></exception>
        ///<exception cref="ArgumentOutOfRangeException"><paramref name="actionSide"/> is not defined.</exception>
        public async Task SendBeepAsync(HiActionSide actionSide = HiActionSide.Both)
        {
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            EnsureConnected();

            // Every beep sends this same fixed tone value. The value is logged with the request so
            // it can be matched on the wire.
            const byte tone = 0x01;
            LogService.Log(this, LogSeverity.Debug, "Sending SendBeep Request. Tone:{0} ActionSide:{1}", tone, actionSide);
            // The request used here is SendSendBeep2Req, not a plain beep request, so the tone
            // byte is part of the call.
            var response = await ProtectAsync(p => p.SendSendBeep2Req(Configuration.WapLinkPlusTimeoutMilliseconds, ToHiSide(actionSide), tone));
            EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// This maps the public side enum onto the relay's side enum. Both, Left and Right map to
        /// Both, Left and Right.
        /// </summary>
        private static Wap.Papi.Protocols.RelayHiRemoteControl.HiSide ToHiSide(HiActionSide actionSide)
        {
            // The check is repeated here because this mapping runs inside request delegates as
            // well as after the public guards.
            Guard.ArgumentIsDefined(actionSide, "actionSide");

            switch (actionSide)
            {
                case HiActionSide.Both: return Wap.Papi.Protocols.RelayHiRemoteControl.HiSide.Both;
                case HiActionSide.Left: return Wap.Papi.Protocols.RelayHiRemoteControl.HiSide.Left;
                case HiActionSide.Right: return Wap.Papi.Protocols.RelayHiRemoteControl.HiSide.Right;
                // This is reached only when a defined HiActionSide value gets no case. Add a case
                // when the enum grows.
                default: throw new ArgumentException("Unhandled ActionSide");
            }
        }

        /// <summary>
        /// Each public program id maps to the relay id of the same name: Auto, Manual01 to
        /// Manual16, Mute and Home.
        /// </summary>
        private static Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId ToProgramId(EndUserProgramId id)
        {
            // This is the only validation of the program id in SetProgramAsync.
            Guard.ArgumentIsDefined(id, "id");

            switch (id)
            {
                case EndUserProgramId.Auto: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Auto;
                case EndUserProgramId.Manual01: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual01;
                case EndUserProgramId.Manual02: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual02;
                case EndUserProgramId.Manual03: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual03;
                case EndUserProgramId.Manual04: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual04;
                case EndUserProgramId.Manual05: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual05;
                case EndUserProgramId.Manual06: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual06;
                case EndUserProgramId.Manual07: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual07;
                case EndUserProgramId.Manual08: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual08;
                case EndUserProgramId.Manual09: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual09;
                case EndUserProgramId.Manual10: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual10;
                case EndUserProgramId.Manual11: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual11;
                case EndUserProgramId.Manual12: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual12;
                case EndUserProgramId.Manual13: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual13;
                case EndUserProgramId.Manual14: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual14;
                case EndUserProgramId.Manual15: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual15;
                case EndUserProgramId.Manual16: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Manual16;
                case EndUserProgramId.Mute: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Mute;
                case EndUserProgramId.Home: return Wap.Papi.Protocols.RelayHiRemoteControl.EndUserProgramId.Home;
                // A defined program id without a case ends here. New enum members need a matching
                // case.
                default: throw new ArgumentException();
            }
        }

        private static Wap.Papi.Protocols.RelayHiRemoteControl.ZoomPosition ToZoomPosition(ZoomPosition position)
        {
            // No guard is applied here. The only caller, SetZoomAsync, validates the position
            // first.
            switch (position)
            {
                case ZoomPosition.Auto: return Wap.Papi.Protocols.RelayHiRemoteControl.ZoomPosition.Auto;
                case ZoomPosition.Left: return Wap.Papi.Protocols.RelayHiRemoteControl.ZoomPosition.Left;
                case ZoomPosition.Right: return Wap.Papi.Protocols.RelayHiRemoteControl.ZoomPosition.Right;
                case ZoomPosition.Front: return Wap.Papi.Protocols.RelayHiRemoteControl.ZoomPosition.Front;
                case ZoomPosition.Back: return Wap.Papi.Protocols.RelayHiRemoteControl.ZoomPosition.Back;
                case ZoomPosition.Neutral: return Wap.Papi.Protocols.RelayHiRemoteControl.ZoomPosition.Neutral;
                // A defined ZoomPosition without a case ends here.
                default: throw new ArgumentException();
            }
        }

        private void EnsureSuccessfulResult(Wap.Papi.Protocols.RelayHiRemoteControl.Result result, [CallerMemberName][NotNull]string callerName = null)
        {
            // The caller name is filled in by the compiler, so failures read like "SetZoomAsync
            // responded with failure." Passing an explicit null trips the guard instead.
            Guard.ArgumentNotNull(callerName, "callerName");
            // Any result other than Success is treated as a failure. The status value itself is
            // not included in the exception.
            if (result != Wap.Papi.Protocols.RelayHiRemoteControl.Result.Ok)
            {
                throw new WapLinkPlusException(string.Format(CultureInfo.InvariantCulture, "{0} responded with failure.", callerName));
            }
        }

        private void RegisterCallbackEventHandler()
        {
            // Each registration must be matched by a removal in UnregisterCallbackEventHandlers. A
            // handler left attached would keep this instance reachable from the callbacks object.
            ProtocolCtrlCallbacks.ToggleProgramChanged += OnToggleProgramChanged;
            ProtocolCtrlCallbacks.ToggleProgramMovedToNext += OnToggleProgramMovedToNext;
        }

        private void UnregisterCallbackEventHandlers()
        {
            // Removing a handler that is not attached does nothing. This keeps repeated disconnect
            // notifications harmless.
            ProtocolCtrlCallbacks.ToggleProgramChanged -= OnToggleProgramChanged;
            ProtocolCtrlCallbacks.ToggleProgramMovedToNext -= OnToggleProgramMovedToNext;
        }

        private void OnToggleProgramMovedToNext(object sender, EventArgs<HiActionSide> e)
        {
            // The event is raised with this master as the sender, not the callbacks object, so
            // subscribers only see the public protocol. The same event args instance is passed on
            // unchanged.
            ToggleProgramMovedToNext.Notify(this, e);
        }

        private void OnToggleProgramChanged(object sender, EventArgs<IProgramChangeDescriptor> e)
        {
            // Same forwarding rule as the moved-to-next event: the sender is replaced by this
            // master and the args are passed through.
            ToggleProgramChanged.Notify(this, e);
        }
    }
}
