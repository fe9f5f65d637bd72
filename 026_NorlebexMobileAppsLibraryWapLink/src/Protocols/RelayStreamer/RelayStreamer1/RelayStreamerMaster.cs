/*
 * Exposes the relay streamer's device commands as async methods over a base master protocol that
 * owns the endpoint, the shared async lock and the exception protector. Each command follows the
 * same path: check the connection, log, send one request through ProtectAsync with the configured
 * WapLinkPlus timeout, reject any non-success status through EnsureSuccessfulResult, then convert
 * the response field to a public type. Most settings travel as generic config get/set requests
 * keyed by a config element, so enums are translated to and from their wire forms with ToWap and
 * FromWap. Key actions reported by the device are forwarded to the KeyActionOccurred event from
 * construction until the base reports a disconnect.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1.Types;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types;
using Norlebex.MobileApps.Library.WapLinkPlus.Services;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Protocols.RelayStreamer;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1
{
    /// <summary>
    /// Implements the commands of the relay streamer master.
    /// </summary>
    internal sealed class RelayStreamerMaster : MasterProtocol<Norlebex.Wap.Papi.Protocols.IRelayStreamerMaster, IRelayStreamerMasterCallbacks>, IRelayStreamerMaster
    {
        /// <summary>
        /// Matches an optional single leading plus followed by one or more ASCII digits, for
        /// example "+4512345678" or "112", while "12 34", "+" and "++1" fail; the empty string also
        /// fails here and is accepted separately in IsValidSpeedDialNumber.
        /// </summary>
        private readonly Regex _dialNumberRegex = new Regex(@"^[+]?[0-9]+$");

        /// <summary>
        /// Initializes a new instance
        /// </summary>
        /// <param name="endpoint">Endpoint for sending messages</param>
        /// <param name="wapLock">Simultaneous running ops bound</param>
        /// <param name="protector">Exception protection utility</param>
        public RelayStreamerMaster(IEndpoint<Norlebex.Wap.Papi.Protocols.IRelayStreamerMaster, IRelayStreamerMasterCallbacks> endpoint,
                                   AsyncLock wapLock,
                                   IProtocolExceptionProtector protector)
            : base(endpoint, wapLock, protector)
        {
            // Subscribing in the constructor means key action callbacks are forwarded from the
            // moment the instance exists; the cast inside needs the base's callbacks object to
            // implement the extension interface, or construction throws InvalidCastException.
            RegisterForCallbackNotifications();
        }

        /// <summary>
        /// Called after the master protocol has disconnected from the device.
        /// </summary>
        /// <remarks>
        /// This is a base class override.
        /// </remarks>
        public override void OnDisconnectedRaised()
        {
            base.OnDisconnectedRaised();
            // Base handling runs first, then the key action handler is detached so device
            // callbacks no longer raise KeyActionOccurred on this instance.
            UnregisterForCallbackNotifications();
        }
        #region Commands

        #region Interface

        /// <summary>
        /// <see cref="IRelayStreamerMaster.IsNeckloopPluggedAsync"/>
        /// </summary>
        public async Task<bool> IsNeckloopPluggedAsync()
        {
            // Every public command calls this before logging or sending, so the connection check
            // happens before any request reaches the endpoint.
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending IsNeckloopPlugged Request");
            // The request is sent through ProtectAsync with a lambda over the wire-level protocol,
            // and ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context.
            var response = await ProtectAsync(p => p.SendIsNeckloopPluggedReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
            // The status is checked before any response field is read, so a failed request throws
            // instead of returning whatever the plugged flag holds; the exception message names
            // this method through CallerMemberName, e.g. "IsNeckloopPluggedAsync responded with
            // failure.".
            EnsureSuccessfulResult(response.status);
            return response.plugged;
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.GetFittingBlobInfoAsync"/>
        /// </summary>
        public async Task<byte[]> GetFittingBlobInfoAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending GetFittingBlobInfo Request");
            var response = await ProtectAsync(p => p.SendGetFittingBlobInfoReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
            // The info payload's Elements array is returned as the result.
            return response.info.Elements;
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.GetFittingBlobAsync"/>
        /// </summary>
        public async Task<byte[]> GetFittingBlobAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending GetFittingBlob Request");
            var response = await ProtectAsync(p => p.SendGetFittingBlobReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
            // As with the blob info, the blob's Elements array is returned as it arrives.
            return response.blob.Elements;
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.StartPairingModeAsync"/>
        /// </summary>
        public async Task StartPairingModeAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending StartPairingMode Request");
            var response = await ProtectAsync(p => p.SendStartPairingModeReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
            // Returns nothing on success; a failing status surfaces only as a
            // WapLinkPlusException.
            EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.IsInPairingModeAsync"/>
        /// </summary>
        public async Task<bool> IsInPairingModeAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending IsInPairingMode Request");
            var response = await ProtectAsync(p => p.SendIsInPairingModeReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
            // The result reports whether pairing is active when the device answers, which can
            // differ after a StartPairingModeAsync call.
            return response.pairingActive;
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.IsConfigurableAsync"/>
        /// </summary>
        public async Task<bool> IsConfigurableAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending IsConfigChangeable Request");
            var response = await ProtectAsync(p => p.SendIsConfigChangeableReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
            // The interface name says configurable, but the request sent is IsConfigChangeable and
            // its isChangeable field is returned.
            return response.isChangeable;
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.SetSpeedDialNumberAsync"/>
        /// </summary>
        public async Task SetSpeedDialNumberAsync(string number)
        {
            EnsureConnected();
            // Null skips validation, and the empty string passes it, so both end up sending an
            // empty value; any other string must match the digit pattern, otherwise
            // ArgumentException is thrown before anything is sent, e.g. "12-34".
            if (number != null && !IsValidSpeedDialNumber(number))
            {
                throw new ArgumentException("Invalid format for speed dial number.");
            }

            // A validated number holds only '+' and ASCII digits, so each character becomes one
            // UTF-8 byte; "+123" is sent as 4 bytes and null as a zero-length array.
            var valueBytes = number == null ? new byte[0] : Encoding.UTF8.GetBytes(number);
            LogService.Log(this, LogSeverity.Report, "Sending SetSpeedDialNumber Request:{0}", number);
            // The speed dial number uses the string variant of the config request, unlike the
            // integer settings below.
            var response = await ProtectAsync(p => p.SendConfigSetStringReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigStringElement.eSpeedDialNum, valueBytes)).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.GetSpeedDialNumberAsync"/>
        /// </summary>
        public async Task<string> GetSpeedDialNumberAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending GetSpeedDialNumber Request");
            var response = await ProtectAsync(p => p.SendConfigGetStringReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigStringElement.eSpeedDialNum)).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
            // A null payload reads as the empty string; otherwise the whole byte array is decoded
            // as UTF-8, so a stored "+123" comes back as "+123".
            var result = response.configValue == null ? string.Empty : Encoding.UTF8.GetString(response.configValue, 0, response.configValue.Length);
            return result;
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.SetAlertModeAsync"/>
        /// </summary>
        public async Task SetAlertModeAsync(AlertMode alertMode)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending SetAlertMode Request:{0}", alertMode);
            // ToWap maps the public AlertMode to its wire enum, which is cast to int because the
            // generic config set request carries an integer value for every element.
            var response = await ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.eBeepOrVoice, (int)alertMode.ToWap())).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.GetAlertModeAsync"/>
        /// </summary>
        public async Task<AlertMode> GetAlertModeAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending GetAlertMode Request");
            var response = await ProtectAsync(p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.eBeepOrVoice)).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
            // The raw config value is narrowed to byte, reinterpreted as the wire BeepOrVoiceEnum
            // and mapped back to AlertMode by FromWap, mirroring the conversion used by the
            // setter.
            var result = ((BeepOrVoiceEnum)(byte)response.configValue).FromWap();
            return result;
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.SetVoiceAlertLevelAsync"/>
        /// </summary>
        public async Task SetVoiceAlertLevelAsync(VoiceAlertLevel alertLevel)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending SetVoiceAlertLevel Request:{0}", alertLevel);
            // The level uses the same integer config set path as the alert mode, only with a
            // different config element.
            var response = await ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.eVoice_Leve, (int)alertLevel.ToWap())).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.GetVoiceAlertLevelAsync"/>
        /// </summary>
        public async Task<VoiceAlertLevel> GetVoiceAlertLevelAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending GetVoiceAlertLevel Request");
            var response = await ProtectAsync(p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.eVoice_Leve)).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
            // Decoded the same way as the alert mode, through a byte cast to the wire voice alert
            // enum and FromWap.
            var result = ((VoiceAlertModeEnum)(byte)response.configValue).FromWap();
            return result;
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.SetVoiceAlertLanguageAsync"/>
        /// </summary>
        public async Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending SetVoiceAlertLanguage Request:{0}", language);
            // The language is encoded with ToWap and sent as an integer config value.
            var response = await ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.eVoice_Lang, (int)language.ToWap())).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.GetVoiceAlertLanguageAsync"/>
        /// </summary>
        public async Task<VoiceAlertLanguage> GetVoiceAlertLanguageAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending GetVoiceAlertLanguage Request");
            var response = await ProtectAsync(p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.eVoice_Lang)).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
            // Decoded through a byte cast to the wire language enum and FromWap, the reverse of
            // the setter.
            var result = ((VoiceLangEnum)(byte)response.configValue).FromWap();
            return result;
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.EnableCallerIdAsync"/>
        /// </summary>
        public async Task EnableCallerIdAsync(bool enable)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending EnableCallerId Request: {0}", enable);
            // The flag is encoded as 1 for enabled and 0 for disabled.
            var response = await ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.eCallerID_Enable, enable ? 1 : 0)).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.IsCallerIdEnabledAsync"/>
        /// </summary>
        public async Task<bool> IsCallerIdEnabledAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending GetCallerId Request");
            var response = await ProtectAsync(p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.eCallerID_Enable)).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
            // Only a stored value of exactly 1 reads as enabled, so any other value, for example
            // 2, is reported as disabled.
            return response.configValue == 1;
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.AssignDialFunctionToButtonAsync"/>
        /// </summary>
        public async Task AssignDialFunctionToButtonAsync(DialingFunction function, StreamerButton button)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending SetDialingFunction Request. Function:{0} Button:{1}", function, button);
            // The button selects which config element is written, and the function is encoded
            // together with the button because each button has its own wire value set, as the
            // getter's per-button decoding shows.
            var response = await ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds, button.ToDialingConfigElement(), function.ToWap(button))).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.GetDialFunctionForButtonAsync"/>
        /// </summary>
        public async Task<DialingFunction> GetDialFunctionForButtonAsync(StreamerButton button)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending GetDialingFunction Request. Button:{0}", button);
            var response = await ProtectAsync(p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, button.ToDialingConfigElement())).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
            DialingFunction result;
            // The same config value is decoded with a different wire enum per button: Main uses
            // the main button enum and Connect the function button enum.
            switch (button)
            {
                case StreamerButton.Main:
                    result = ((MainButtonLongEnum)(byte)response.configValue).FromWap();
                    break;
                case StreamerButton.Connect:
                    result = ((FunctionButtonLongEnum)(byte)response.configValue).FromWap();
                    break;
                default:
                    // This branch runs only after the request has been sent and its status
                    // accepted, for a button other than Main or Connect.
                    throw new ArgumentException("Invalid StreamerButton value", "button");
            }

            return result;
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.AssignDuringCallFunctionToButtonAsync"/>
        /// </summary>
        public async Task AssignDuringCallFunctionToButtonAsync(DuringCallFunction function, StreamerButton button)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending SetDuringCallFunction Request. Function:{0} Button:{1}", function, button);
            // Mirrors the dialing assignment but targets the during-call config element for the
            // button, with the function encoded per button.
            var response = await ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds, button.ToDuringCallConfigElement(), function.ToWap(button))).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.GetDuringCallFunctionForButtonAsync"/>
        /// </summary>
        public async Task<DuringCallFunction> GetDuringCallFunctionForButtonAsync(StreamerButton button)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending GetDuringCallFunction Request. Button:{0}", button);
            var response = await ProtectAsync(p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, button.ToDuringCallConfigElement())).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
            DuringCallFunction result;
            // Decoding again depends on the button, using the during-call wire enum for Main or
            // Connect.
            switch (button)
            {
                case StreamerButton.Main:
                    result = ((MainButtonLongDuringPhoneCallEnum)(byte)response.configValue).FromWap();
                    break;
                case StreamerButton.Connect:
                    result = ((FunctionButtonLongDuringPhoneCallEnum)(byte)response.configValue).FromWap();
                    break;
                default:
                    // Like the dialing getter, an unexpected button is rejected here only after
                    // the device has answered successfully.
                    throw new ArgumentException("Invalid StreamerButton value", "button");
            }

            return result;
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.AreKeysLockedAsync"/>
        /// </summary>
        public async Task<bool> AreKeysLockedAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending AreKeysLocked Request");
            var response = await ProtectAsync(p => p.SendIsKeysLockedReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
            // The locked flag is returned only after the status check succeeded.
            return response.locked;
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.LockKeysAsync"/>
        /// </summary>
        public async Task LockKeysAsync(bool lockKeys)
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending LockKeys Request:{0}", lockKeys);
            // Locking and unlocking are separate requests rather than a flag, so true sends the
            // lock request and false sends the unlock request; both check the status the same way.
            if (lockKeys)
            {
                var response = await ProtectAsync(p => p.SendKeysLockReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
                EnsureSuccessfulResult(response.status);
            }
            else
            {
                var response = await ProtectAsync(p => p.SendKeysUnlockReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
                EnsureSuccessfulResult(response.status);
            }
        }

        /// <summary>
        /// <see cref="IRelayStreamerMaster.SaveConfigAsync"/>
        /// </summary>
        public async Task SaveConfigAsync()
        {
            EnsureConnected();
            LogService.Log(this, LogSeverity.Report, "Sending SaveConfig Request");
            // None of the setters in this class send this request themselves; it is available as a
            // separate command for callers who want the configuration saved.
            var response = await ProtectAsync(p => p.SendConfigSaveReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
            EnsureSuccessfulResult(response.status);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// <see cref="IRelayStreamerMaster.KeyActionOccurred"/>
        /// </summary>
        public event EventHandler<EventArgs<KeyAction>> KeyActionOccurred;
        /// <summary>
        /// The event is raised with this master as sender rather than the callbacks object, so
        /// subscribers see the same instance they subscribed to.
        /// </summary>
        private void OnKeyActionOccurred(object sender, EventArgs<KeyAction> e)
        {
            KeyActionOccurred.Notify(this, e);
        }
        #endregion
        #endregion

        #region Private methods

        /// <summary>
        /// The caller has already ruled out null; the empty string is accepted through the length
        /// check because the pattern needs at least one digit, and anything else has to match the
        /// full pattern.
        /// </summary>
        private bool IsValidSpeedDialNumber(string number)
        {
            var result = number.Length == 0 || _dialNumberRegex.IsMatch(number);
            return result;
        }

        /// <summary>
        /// The caller name is filled in by the compiler, so it is null only when a caller passes
        /// null explicitly, which the guard rejects; any result other than eStatusSuccess throws
        /// WapLinkPlusException with that name.
        /// </summary>
        private void EnsureSuccessfulResult(Result result, [CallerMemberName] string callerName = null)
        {
            Guard.ArgumentNotNull(callerName, "callerName");
            if (result != Result.eStatusSuccess)
            {
                throw new WapLinkPlusException(string.Format(CultureInfo.InvariantCulture, "{0} responded with failure.", callerName));
            }
        }

        #region Register/Unregister for Callbacks

        /// <summary>
        /// The base's callbacks object is cast to the extension interface to reach its
        /// KeyActionOccurred event; the method is called once, from the constructor.
        /// </summary>
        private void RegisterForCallbackNotifications()
        {
            ((IRelayStreamerMasterCallbacksExtension1)ProtocolCtrlCallbacks).KeyActionOccurred += OnKeyActionOccurred;
        }

        /// <summary>
        /// Removal has to use the same method group that was added; removing a handler that is no
        /// longer attached does nothing, so a repeated disconnect leaves the event unchanged.
        /// </summary>
        private void UnregisterForCallbackNotifications()
        {
            ((IRelayStreamerMasterCallbacksExtension1)ProtocolCtrlCallbacks).KeyActionOccurred -= OnKeyActionOccurred;
        }
        #endregion

        #endregion
    }
}
