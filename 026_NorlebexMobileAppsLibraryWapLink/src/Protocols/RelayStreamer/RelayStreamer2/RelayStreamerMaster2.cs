/*
 * Exposes a device's streamer functions as async methods, each sending one request through a
 * protocol endpoint and turning the reply into an app-level value. Each request method follows the
 * same sequence: EnsureConnected, a log line, one request sent through ProtectAsync with the
 * configured timeout, then EnsureSuccessfulResult on the reply's status before any other reply
 * field is read. Settings travel through generic ConfigSet/ConfigGet requests keyed by a
 * ConfigElement, with enums mapped by ToWap/FromWap and strings carried as UTF-8 bytes.
 * Device-side key and battery notifications arrive on ProtocolCtrlCallbacks and are re-raised by
 * this class's own events from construction until disconnection.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Async;
using Norlebex.MobileApps.Core.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2.Types;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Protocols.RelayStreamer_2;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2
{
    /// <summary>
    ///     Represents the WAP RelayStreamer_2 protocol master implementation, meeting all the
    ///     RelayStreamer related functionality.
    /// </summary>
    internal sealed class RelayStreamerMaster2 : MasterProtocol<IRelayStreamer_2Master, IRelayStreamerMaster2Callbacks>,
                                                 IRelayStreamerMaster2
    {
        /// <summary>
        /// Matches an optional single leading plus followed by one or more ASCII digits and nothing
        /// else. For example, "+4512345" matches, while "45 12", "+" and "12+" do not. The empty
        /// string fails this pattern and is accepted separately in IsValidSpeedDialNumber.
        /// </summary>
        private readonly Regex _dialNumberRegex = new Regex(@"^[+]?[0-9]+$");

        public RelayStreamerMaster2(IEndpoint<IRelayStreamer_2Master, IRelayStreamerMaster2Callbacks> endpoint,
                                    AsyncLock wapLock, IProtocolExceptionProtector protector) :
            base(
                endpoint, wapLock, protector)
        {
            // Subscribing here means callbacks raised at any time after construction are
            // forwarded. Registration happens only here, so an instance that has been disconnected
            // does not forward events again.
            RegisterForCallbackNotifications();
        }

        public override void OnDisconnectedRaised()
        {
            // The base handling runs first, then the handlers attached in the constructor are
            // removed so this instance stops re-raising KeyActionOccurred and BatteryChanged.
            base.OnDisconnectedRaised();
            UnregisterForCallbackNotifications();
        }

        public async Task<bool> IsNeckloopPluggedAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending IsNeckloopPlugged Request");

            IsNeckloopPluggedRsp response =
                await ProtectAsync(p => p.SendIsNeckloopPluggedReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            // A non-success status throws WapLinkPlusException naming IsNeckloopPluggedAsync,
            // supplied through CallerMemberName, so response.plugged is read only from a
            // successful reply.
            EnsureSuccessfulResult(response.status);

            return response.plugged;
        }

        public async Task<byte[]> GetFittingBlobInfoAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending GetFittingBlobInfo Request");

            GetFittingBlobInfoRsp response =
                await ProtectAsync(p => p.SendGetFittingBlobInfoReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            EnsureSuccessfulResult(response.status);

            // Returns the reply's raw byte elements unchanged, with no decoding at this level.
            return response.info.Elements;
        }

        public async Task<byte[]> GetFittingBlobAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending GetFittingBlob Request");

            GetFittingBlobRsp response =
                await ProtectAsync(p => p.SendGetFittingBlobReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            EnsureSuccessfulResult(response.status);

            // As with the blob info, the fitting blob is handed back as the raw byte elements of
            // the reply.
            return response.blob.Elements;
        }

        public async Task StartPairingModeAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending StartPairingMode Request");

            StartPairingModeRsp response =
                await ProtectAsync(p => p.SendStartPairingModeReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            // The reply carries only a status, so success is the whole result.
            EnsureSuccessfulResult(response.status);
        }

        public async Task<bool> IsInPairingModeAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending IsInPairingMode Request");

            IsInPairingModeRsp response =
                await ProtectAsync(p => p.SendIsInPairingModeReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            EnsureSuccessfulResult(response.status);

            return response.pairingActive;
        }

        public async Task<bool> IsConfigurableAsync()
        {
            EnsureConnected();
            // The log text and the request use the protocol's IsConfigChangeable name, while the
            // method uses the Configurable name.
            LogService.Log(this, LogSeverity.Info, "Sending IsConfigChangeable Request");

            IsConfigChangeableRsp response =
                await ProtectAsync(p => p.SendIsConfigChangeableReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            EnsureSuccessfulResult(response.status);

            return response.isChangeable;
        }

        public async Task SetSpeedDialNumberAsync(string number)
        {
            // The connection is checked before the argument, so a disconnected instance fails on
            // EnsureConnected even when the number is malformed.
            EnsureConnected();

            // A null number skips validation and an empty string passes it, so both lead to an
            // empty byte array below. Something like "12-34" throws ArgumentException before any
            // request is sent.
            if (number != null && !IsValidSpeedDialNumber(number))
            {
                throw new ArgumentException("Invalid format for speed dial number.");
            }

            // Validated numbers contain only '+' and ASCII digits, so UTF-8 gives one byte per
            // character. For example, "+123" becomes 4 bytes.
            byte[] valueBytes = number == null ? new byte[0] : Encoding.UTF8.GetBytes(number);

            LogService.Log(this, LogSeverity.Info, "Sending SetSpeedDialNumber Request:{0}", number);

            ConfigSetStringRsp response =
                await
                ProtectAsync(
                    p =>
                    p.SendConfigSetStringReq(Configuration.WapLinkPlusTimeoutMilliseconds,
                                             ConfigStringElement.SpeedDial, valueBytes));

            EnsureSuccessfulResult(response.status);
        }

        public async Task<string> GetSpeedDialNumberAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending GetSpeedDialNumber Request");

            ConfigGetStringRsp response =
                await
                ProtectAsync(
                    p =>
                    p.SendConfigGetStringReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigStringElement.SpeedDial));

            EnsureSuccessfulResult(response.status);

            // A null value and an empty value both come back as an empty string, so a caller
            // cannot tell an unset speed dial from a cleared one.
            return response.configValue == null
                       ? string.Empty
                       : Encoding.UTF8.GetString(response.configValue, 0, response.configValue.Length);
        }

        public async Task SetAlertModeAsync(AlertMode alertMode)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending SetAlertMode Request:{0}", alertMode);

            ConfigSetRsp response =
                await
                ProtectAsync(
                    p =>
                    p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds,
                                       ConfigElement.DMPAlertMode, (int)alertMode.ToWap()));

            EnsureSuccessfulResult(response.status);
        }

        public async Task<AlertMode> GetAlertModeAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending GetAlertMode Request");

            ConfigGetRsp response =
                await ProtectAsync(p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds,
                                                           ConfigElement.DMPAlertMode));

            EnsureSuccessfulResult(response.status);

            // The integer config value is cast to the wire enum BeepOrVoiceEnum and mapped back
            // with FromWap. It is the inverse of the mapping used in SetAlertModeAsync.
            return ((BeepOrVoiceEnum)response.configValue).FromWap();
        }

        public async Task SetVoiceAlertLevelAsync(VoiceAlertLevel alertLevel)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending SetVoiceAlertLevel Request:{0}", alertLevel);

            ConfigSetRsp response =
                await
                ProtectAsync(
                    p =>
                    p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds,
                                       ConfigElement.VoiceAlertLevel, (int)alertLevel.ToWap()));

            EnsureSuccessfulResult(response.status);
        }

        public async Task<VoiceAlertLevel> GetVoiceAlertLevelAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending GetVoiceAlertLevel Request");

            ConfigGetRsp response =
                await
                ProtectAsync(
                    p =>
                    p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.VoiceAlertLevel));

            EnsureSuccessfulResult(response.status);

            // The value is read as VoiceAlertModeEnum and mapped back with FromWap, the inverse of
            // the ToWap call in SetVoiceAlertLevelAsync.
            return ((VoiceAlertModeEnum)response.configValue).FromWap();
        }

        public async Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending SetVoiceAlertLanguage Request:{0}", language);

            ConfigSetRsp response =
                await
                ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds,
                                                     ConfigElement.VoiceAlertLang, (int)language.ToWap()));

            EnsureSuccessfulResult(response.status);
        }

        public async Task<VoiceAlertLanguage> GetVoiceAlertLanguageAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending GetVoiceAlertLanguage Request");

            ConfigGetRsp response =
                await
                ProtectAsync(
                    p =>
                    p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.VoiceAlertLang));

            EnsureSuccessfulResult(response.status);

            // VoiceLangEnum is the wire type for the VoiceAlertLang element, and FromWap turns it
            // back into a VoiceAlertLanguage.
            return ((VoiceLangEnum)response.configValue).FromWap();
        }

        public async Task EnableCallerIdAsync(bool enable)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending EnableCallerId Request: {0}", enable);

            ConfigSetRsp response =
                await ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds,
                                                           ConfigElement.PhoneCallerId, enable ? 1 : 0));

            EnsureSuccessfulResult(response.status);
        }

        public async Task<bool> IsCallerIdEnabledAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending GetCallerId Request");

            ConfigGetRsp response =
                await ProtectAsync(
                    p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.PhoneCallerId));

            EnsureSuccessfulResult(response.status);

            // Only exactly 1 reads as enabled, so any other stored value, not just 0, returns
            // false.
            return response.configValue == 1;
        }

        public async Task AssignDialFunctionToButtonAsync(DialingFunction function, StreamerButton button)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending SetDialingFunction Request. Function:{0} Button:{1}",
                           function, button);

            // The button selects which config element is written, and the function's wire value
            // depends on the button too, so both take the button. The same function can therefore
            // encode to different integers on different buttons.
            ConfigSetRsp response =
                await
                ProtectAsync(
                    p =>
                    p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds,
                                       button.ToDialingConfigElement(), function.ToWap(button)));

            EnsureSuccessfulResult(response.status);
        }

        public async Task<DialingFunction> GetDialFunctionForButtonAsync(StreamerButton button)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending GetDialingFunction Request. Button:{0}", button);

            ConfigGetRsp response =
                await
                ProtectAsync(
                    p =>
                    p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, button.ToDialingConfigElement()));

            EnsureSuccessfulResult(response.status);

            // The same integer means different things per button, so the value is decoded with the
            // wire enum that belongs to the button that was queried. The default branch is reached
            // only after the request has completed, if ToDialingConfigElement returned an element
            // for some other button value.
            switch (button)
            {
                case StreamerButton.Function:
                    return ((MainButtonLongEnum)response.configValue).FromWap();
                case StreamerButton.Connect:
                    return ((FunctionButtonLongEnum)response.configValue).FromWap();
                default:
                    throw new ArgumentException("Invalid StreamerButton value", "button");
            }
        }

        public async Task AssignDuringCallFunctionToButtonAsync(DuringCallFunction function, StreamerButton button)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info,
                           "Sending SetDuringCallFunction Request. Function:{0} Button:{1}", function, button);

            ConfigSetRsp response =
                await
                ProtectAsync(
                    p =>
                    p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds, button.ToDuringCallConfigElement(),
                                       function.ToWap(button)));

            EnsureSuccessfulResult(response.status);
        }

        public async Task<DuringCallFunction> GetDuringCallFunctionForButtonAsync(StreamerButton button)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending GetDuringCallFunction Request. Button:{0}", button);

            ConfigGetRsp response =
                await
                ProtectAsync(
                    p =>
                    p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds,
                                       button.ToDuringCallConfigElement()));

            EnsureSuccessfulResult(response.status);

            // Function pairs with MainButtonLongDuringPhoneCallEnum and Connect with
            // FunctionButtonLongDuringPhoneCallEnum, mirroring the mapping in
            // GetDialFunctionForButtonAsync.
            switch (button)
            {
                case StreamerButton.Function:
                    return ((MainButtonLongDuringPhoneCallEnum)response.configValue).FromWap();
                case StreamerButton.Connect:
                    return ((FunctionButtonLongDuringPhoneCallEnum)response.configValue).FromWap();
                default:
                    throw new ArgumentException("Invalid StreamerButton value", "button");
            }
        }

        public async Task<bool> AreKeysLockedAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending AreKeysLocked Request");

            IsKeysLockedRsp response =
                await ProtectAsync(p => p.SendIsKeysLockedReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            EnsureSuccessfulResult(response.status);

            return response.locked;
        }

        public async Task LockKeysAsync(bool lockKeys)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending LockKeys Request:{0}", lockKeys);

            // Locking and unlocking are two distinct protocol requests with distinct reply types,
            // so the flag selects which one is sent rather than being passed as a value.
            if (lockKeys)
            {
                KeysLockRsp keysLockResponse = await ProtectAsync(p => p.SendKeysLockReq(Configuration.WapLinkPlusTimeoutMilliseconds));
                EnsureSuccessfulResult(keysLockResponse.status);
            }
            else
            {
                KeysUnlockRsp keysUnlockResponse = await ProtectAsync(p => p.SendKeysUnlockReq(Configuration.WapLinkPlusTimeoutMilliseconds));
                EnsureSuccessfulResult(keysUnlockResponse.status);
            }
        }

        public async Task SaveConfigAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending SaveConfig Request");

            // None of the Set methods in this class sends this request themselves, so SaveConfig
            // is a separate call made after them.
            ConfigSaveRsp response = await ProtectAsync(p => p.SendConfigSaveReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            EnsureSuccessfulResult(response.status);
        }

        public async Task<BatteryStatus> GetBatteryStatusAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Info, "Sending SendGetBatteryReq Request");

            GetBatteryRsp response =
                await ProtectAsync(p => p.SendGetBatteryReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            EnsureSuccessfulResult(response.status);

            // The battery state is mapped with FromWap, while the level is passed through from the
            // reply unchanged.
            return new BatteryStatus(response.batteryState.FromWap(), response.batteryLevel);
        }

        /// <summary>
        ///     Raised when a key action (push button) is detected by the WLP.
        /// </summary>
        public event EventHandler<EventArgs<KeyAction>> KeyActionOccurred;

        /// <summary>
        ///     Raised when the battery state of the WLP has changed.
        /// </summary>
        public event EventHandler<EventArgs<BatteryStatus>> BatteryChanged;

        private void OnKeyActionOccurred(object sender, EventArgs<KeyAction> e)
        {
            // The event is re-raised with this instance as sender, replacing the sender from
            // ProtocolCtrlCallbacks, while the event arguments are forwarded as they are.
            KeyActionOccurred.Notify(this, e);
        }

        private void OnBatteryChanged(object sender, EventArgs<BatteryStatus> e)
        {
            // Battery changes are forwarded the same way, with this instance as sender and the
            // original arguments.
            BatteryChanged.Notify(this, e);
        }

        /// <summary>
        ///     Returns true if the provided number represents a valid speed dial number, otherwise false.
        /// </summary>
        private bool IsValidSpeedDialNumber(string number)
        {
            // Callers must pass a non-null string, since Length is read first.
            // SetSpeedDialNumberAsync checks for null before calling.
            return number.Length == 0 || _dialNumberRegex.IsMatch(number);
        }

        /// <summary>
        ///     Checks if the provided result is equal to Result.Success. If it's not, it throws an exception containing this
        ///     information.
        /// </summary>
        /// <param name="result">The result to check for.</param>
        /// <param name="callerName">The name of the calling function and origin of the result.</param>
        private void EnsureSuccessfulResult(Result result, [CallerMemberName] string callerName = null)
        {
            // The compiler fills callerName with the calling member's name, so this guard only
            // fails when a caller passes null explicitly.
            Guard.ArgumentNotNull(callerName, "callerName");

            // For example, a failed status inside GetAlertModeAsync produces the message
            // "GetAlertModeAsync responded with failure.", formatted with the invariant culture.
            if (result != Result.Success)
            {
                throw new WapLinkPlusException(
                    String.Format(CultureInfo.InvariantCulture, "{0} responded with failure.", callerName));
            }
        }

#region Callback dispatching

        private void RegisterForCallbackNotifications()
        {
            // Handlers are attached as method groups, so the matching -= calls in
            // UnregisterForCallbackNotifications remove these same delegates.
            ProtocolCtrlCallbacks.KeyActionOccurred += OnKeyActionOccurred;
            ProtocolCtrlCallbacks.BatteryChanged += OnBatteryChanged;
        }

        private void UnregisterForCallbackNotifications()
        {
            // Must mirror RegisterForCallbackNotifications exactly. A handler attached there but
            // not removed here would keep forwarding events after disconnection.
            ProtocolCtrlCallbacks.KeyActionOccurred -= OnKeyActionOccurred;
            ProtocolCtrlCallbacks.BatteryChanged -= OnBatteryChanged;
        }

#endregion
    }
}
