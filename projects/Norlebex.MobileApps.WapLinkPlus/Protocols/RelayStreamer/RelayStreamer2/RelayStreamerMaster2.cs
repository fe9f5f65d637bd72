/*
 * Turns the RelayStreamer_2 master endpoint into async calls for a streamer device and relays its
 * key and battery notifications as events. Each request method follows the same order: check the
 * connection, log, send one request through ProtectAsync with the shared WapLinkPlus timeout,
 * check the reply status with EnsureSuccessfulResult, and only then read and map the reply fields.
 * Device settings go through generic config get/set requests keyed by a config element, with enum
 * values converted by ToWap and FromWap extensions. The constructor subscribes to
 * ProtocolCtrlCallbacks, the private handlers forward to this class's own events, and a disconnect
 * removes those subscriptions.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2.Types;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;
using static Norlebex.Wap.Papi.Protocols.RelayStreamer_2;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Configuration = Norlebex.MobileApps.WapLinkPlus.Configuration;
using CultureInfo = System.Globalization.CultureInfo;
using KeyAction = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types.KeyAction;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2
{
    internal sealed partial class RelayStreamerMaster2 : MasterProtocol<IRelayStreamer_2Master, IRelayStreamerMaster2Callbacks>, IRelayStreamerMaster2
    {
        /// <summary>
        /// Accepts an optional leading plus followed by one or more digits: "+4512345" and "112"
        /// match, while "45 12", "12-34" and "+" do not. The empty string does not match here;
        /// IsValidSpeedDialNumber accepts it separately.
        /// </summary>
        private readonly Regex _dialNumberRegex = new Regex(@"^[+]?[0-9]+$");

        public RelayStreamerMaster2(IEndpoint<IRelayStreamer_2Master, IRelayStreamerMaster2Callbacks> endpoint, AsyncLock wapLock, IProtocolExceptionProtector protector)
            : base(endpoint, wapLock, protector)
        {
            // Subscribing here means notifications are relayed from the moment the instance
            // exists. Within this class registration happens only here, so once
            // OnDisconnectedRaised has removed the handlers, this instance no longer relays key or
            // battery notifications.
            RegisterForCallbackNotifications();
        }

        public override void OnDisconnectedRaised()
        {
            base.OnDisconnectedRaised();

            // Runs after the base disconnect handling; it removes the same two handlers that
            // RegisterForCallbackNotifications added.
            UnregisterForCallbackNotifications();
        }
        
        #region Implementation of IRelayStreamerMaster

        public async Task<bool> IsNeckloopPluggedAsync()
        {
            // The connection check comes before logging and sending. Every request method below
            // repeats this step first.
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Verbose, "Sending IsNeckloopPlugged Request");

            // ProtectAsync receives a lambda that is given the endpoint as p, so the actual send
            // happens inside the protected call. Each request uses the same configured timeout in
            // milliseconds.
            var response = await ProtectAsync(p => p.SendIsNeckloopPluggedReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
            
            // The status is checked before plugged is read, so a failed reply throws instead of
            // returning a value from it.
            EnsureSuccessfulResult(response.status);

            return response.plugged;
        }

        public async Task<byte[]> GetFittingBlobInfoAsync()
        {
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Verbose, "Sending GetFittingBlobInfo Request");

            var response = await ProtectAsync(p => p.SendGetFittingBlobInfoReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
            
            EnsureSuccessfulResult(response.status);

            // Returns the raw byte array held by the reply's info field, with no decoding in this
            // class.
            return response.info.Elements;
        }

        public async Task<byte[]> GetFittingBlobAsync()
        {
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Verbose, "Sending GetFittingBlob Request");

            var response = await ProtectAsync(p => p.SendGetFittingBlobReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
            
            EnsureSuccessfulResult(response.status);

            // Like GetFittingBlobInfoAsync, this returns the reply's bytes as they are, here taken
            // from the blob field.
            return response.blob.Elements;
        }

        public async Task StartPairingModeAsync()
        {
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Verbose, "Sending StartPairingMode Request");

            var response = await ProtectAsync(p => p.SendStartPairingModeReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
            
            // Only the status is checked; IsInPairingModeAsync is the way to read the pairing
            // state back.
            EnsureSuccessfulResult(response.status);
        }

        public async Task<bool> IsInPairingModeAsync()
        {
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Verbose, "Sending IsInPairingMode Request");

            var response = await ProtectAsync(p => p.SendIsInPairingModeReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
            
            EnsureSuccessfulResult(response.status);

            return response.pairingActive;
        }

        public async Task<bool> IsConfigurableAsync()
        {
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Verbose, "Sending IsConfigChangeable Request");

            var response = await ProtectAsync(p => p.SendIsConfigChangeableReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);
            
            EnsureSuccessfulResult(response.status);

            return response.isChangeable;
        }

        public async Task SetSpeedDialNumberAsync(string number)
        {
            EnsureConnected();

            // Null skips validation and so does the empty string, which IsValidSpeedDialNumber
            // accepts. Anything else must match the regex: "+123" passes, while "12-34" throws
            // ArgumentException before any request is sent. The connection check above still runs
            // first.
            if (number != null && !IsValidSpeedDialNumber(number))
            {
                throw new ArgumentException("Invalid format for speed dial number.");
            }

            // Null and "" both become a zero-length value. Otherwise the UTF-8 bytes are sent, so
            // "+123" becomes 4 bytes.
            var valueBytes = number == null ? new byte[0] : Encoding.UTF8.GetBytes(number);

            LogService.Log(this, LogSeverity.Verbose, "Sending SetSpeedDialNumber Request:{0}", number);

            var response = await ProtectAsync(p => p.SendConfigSetStringReq(
                Configuration.WapLinkPlusTimeoutMilliseconds,
                ConfigStringElement.PredefinedDialNumber,
                valueBytes)).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);
        }

        public async Task<string> GetSpeedDialNumberAsync()
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Verbose, "Sending GetSpeedDialNumber Request");

            var response = await ProtectAsync(p => p.SendConfigGetStringReq(
                Configuration.WapLinkPlusTimeoutMilliseconds,
                ConfigStringElement.PredefinedDialNumber)).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);

            // A null value and a zero-length value both come back as "", which matches how
            // SetSpeedDialNumberAsync encodes null and "".
            return response.configValue == null ? string.Empty : Encoding.UTF8.GetString(response.configValue, 0, response.configValue.Length);
        }

        public async Task SetAlertModeAsync(AlertMode alertMode)
        {
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Verbose, "Sending SetAlertMode Request:{0}", alertMode);

            // The public AlertMode is mapped to its wire enum by ToWap and then cast to int,
            // because config set requests carry an integer value.
            var response = await ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds,
                ConfigElement.BeepOrVoice, (int)alertMode.ToWap())).ConfigureAwait(false);
            
            EnsureSuccessfulResult(response.status);
        }

        public async Task<AlertMode> GetAlertModeAsync()
        {
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Verbose, "Sending GetAlertMode Request");

            var response = await ProtectAsync(p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds,
                ConfigElement.BeepOrVoice)).ConfigureAwait(false);
            
            EnsureSuccessfulResult(response.status);

            // The integer is cast to BeepOrVoiceEnum without a range check, so turning an
            // unexpected value into an AlertMode is left to FromWap.
            return ((BeepOrVoiceEnum)response.configValue).FromWap();
        }

		public async Task SetVoiceAlertLevelAsync(VoiceAlertLevel alertLevel)
		{
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Verbose, "Sending SetVoiceAlertLevel Request:{0}", alertLevel);

			// Same pattern as SetAlertModeAsync, but aimed at the VoiceAlertMode config element.
			var response = await ProtectAsync(p => p.SendConfigSetReq(
				Configuration.WapLinkPlusTimeoutMilliseconds,
				ConfigElement.VoiceAlertMode,
				(int)alertLevel.ToWap())).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);
		}

		public async Task<VoiceAlertLevel> GetVoiceAlertLevelAsync()
		{
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Verbose, "Sending GetVoiceAlertLevel Request");

			var response = await ProtectAsync(p => p.SendConfigGetReq(
			    Configuration.WapLinkPlusTimeoutMilliseconds,
				ConfigElement.VoiceAlertMode)).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);

			// The integer is cast to VoiceAlertModeEnum and then mapped back to VoiceAlertLevel.
			return ((VoiceAlertModeEnum)response.configValue).FromWap();
		}

		public async Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language)
		{
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Verbose, "Sending SetVoiceAlertLanguage Request:{0}", language);

            // The language is encoded with ToWap and stored under the VoiceLang element.
            var response = await ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds,
				ConfigElement.VoiceLang, (int)language.ToWap())).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);
		}

		public async Task<VoiceAlertLanguage> GetVoiceAlertLanguageAsync()
		{
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Verbose, "Sending GetVoiceAlertLanguage Request");

			var response = await ProtectAsync(p => p.SendConfigGetReq(
				Configuration.WapLinkPlusTimeoutMilliseconds,
				ConfigElement.VoiceLang)).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);

			// The reverse of SetVoiceAlertLanguageAsync: the integer is cast to VoiceLangEnum and
			// mapped back with FromWap.
			return ((VoiceLangEnum)response.configValue).FromWap();
		}

	    public async Task EnableCallerIdAsync(bool enable)
	    {
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Verbose, "Sending EnableCallerId Request: {0}", enable);

            // The flag is sent as an integer: true becomes 1 and false becomes 0.
            var response = await ProtectAsync(p => p.SendConfigSetReq(
				Configuration.WapLinkPlusTimeoutMilliseconds,
				ConfigElement.CallerIdent, enable ? 1 : 0)).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);
        }

	    public async Task<bool> IsCallerIdEnabledAsync()
		{
            EnsureConnected();
            
            LogService.Log(this, LogSeverity.Verbose, "Sending GetCallerId Request");

			var response = await ProtectAsync(p => p.SendConfigGetReq(
				Configuration.WapLinkPlusTimeoutMilliseconds,
				ConfigElement.CallerIdent)).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);

			// Only exactly 1 counts as enabled. A stored 0, 2 or any other value returns false.
			return response.configValue == 1;
		}

        public async Task AssignDialFunctionToButtonAsync(DialingFunction function, StreamerButton button)
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Verbose, "Sending SetDialingFunction Request. Function:{0} Button:{1}", function, button);

            // The button chooses which config element is written, and the function's wire value is
            // computed for that button. The same DialingFunction can therefore be sent as a
            // different integer for Main than for Connect.
            var response = await ProtectAsync(p => p.SendConfigSetReq(
                Configuration.WapLinkPlusTimeoutMilliseconds,
                button.ToDialingConfigElement(),
                function.ToWap(button))).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);
        }

	    public async Task<DialingFunction> GetDialFunctionForButtonAsync(StreamerButton button)
	    {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Verbose, "Sending GetDialingFunction Request. Button:{0}", button);

            var response = await ProtectAsync(p => p.SendConfigGetReq(
                Configuration.WapLinkPlusTimeoutMilliseconds,
                button.ToDialingConfigElement())).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);

            // The decoding depends on the button because each button's element uses its own wire
            // enum. For any button other than Main or Connect this throws, but only after the
            // request has been sent and its status checked.
            switch (button)
            {
                case StreamerButton.Main:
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

            LogService.Log(this, LogSeverity.Verbose, "Sending SetDuringCallFunction Request. Function:{0} Button:{1}", function, button);

            // Works like AssignDialFunctionToButtonAsync, but uses the during-call config element
            // and encoding for the button.
            var response = await ProtectAsync(p => p.SendConfigSetReq(
                Configuration.WapLinkPlusTimeoutMilliseconds,
                button.ToDuringCallConfigElement(),
                function.ToWap(button))).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);
        }

        public async Task<DuringCallFunction> GetDuringCallFunctionForButtonAsync(StreamerButton button)
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Verbose, "Sending GetDuringCallFunction Request. Button:{0}", button);

            var response = await ProtectAsync(p => p.SendConfigGetReq(
                Configuration.WapLinkPlusTimeoutMilliseconds,
                button.ToDuringCallConfigElement())).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);

            // Same per-button decoding as GetDialFunctionForButtonAsync, using the
            // during-phone-call wire enums. Other buttons throw only after the request has
            // completed.
            switch (button)
            {
                case StreamerButton.Main:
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
		    
			LogService.Log(this, LogSeverity.Verbose, "Sending AreKeysLocked Request");

			var response = await ProtectAsync(p => p.SendIsKeysLockedReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);

			EnsureSuccessfulResult(response.status);
            // Returned only after the status check has passed.
            return response.locked;
	    }

	    public async Task LockKeysAsync(bool lockKeys)
        {
            EnsureConnected();

            LogService.Log(this, LogSeverity.Verbose, "Sending LockKeys Request:{0}", lockKeys);

            // Locking and unlocking are separate requests rather than one request with a flag, so
            // each branch awaits and checks its own reply.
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

		public async Task SaveConfigAsync()
		{
            EnsureConnected();
		    
			LogService.Log(this, LogSeverity.Verbose, "Sending SaveConfig Request");

			// A standalone request with no arguments; no method in this class sends it after a
			// setter, so callers decide when to send it.
			var response = await ProtectAsync(p => p.SendConfigSaveReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);
        }

	    public async Task<BatteryStatus> GetBatteryStatusAsync()
	    {
            EnsureConnected();
		    
			LogService.Log(this, LogSeverity.Verbose, "Sending SendGetBatteryReq Request");

			var response = await ProtectAsync(p => p.SendGetBatteryReq(Configuration.WapLinkPlusTimeoutMilliseconds)).ConfigureAwait(false);

            EnsureSuccessfulResult(response.status);

			// The battery state is mapped from its wire form, and the level is passed through
			// unchanged.
			return new BatteryStatus(response.batteryState.FromWap(), response.batteryLevel);
	    }

	    #endregion

		#region Callback Stuff

        /// <summary>
        /// The add and remove accessors update the handler field without a lock. Each one reads the
        /// current delegate, builds a new combined list, and installs it with CompareExchange only
        /// if the field still holds the value it read; otherwise it retries with the newer value.
        /// </summary>
        public event EventHandler<EventArgs<KeyAction>> KeyActionOccurred
        {
            add
            {
                EventHandler<EventArgs<KeyAction>> initialValue;
                EventHandler<EventArgs<KeyAction>> currentValue = _keyActionEventHandler;
                do
                {
                    initialValue = currentValue;
                    EventHandler<EventArgs<KeyAction>> sum = (EventHandler<EventArgs<KeyAction>>)Delegate.Combine(initialValue, value);
                    // Example: thread A reads null while thread B installs H1. A's CompareExchange
                    // then sees H1, not null, and returns H1, so the loop runs again and builds H1
                    // plus A's handler. This way neither subscription is lost.
                    currentValue = System.Threading.Interlocked.CompareExchange(ref _keyActionEventHandler, sum, initialValue);
                } while (!ReferenceEquals(currentValue, initialValue));
            }
            remove
            {
                EventHandler<EventArgs<KeyAction>> initialValue;
                EventHandler<EventArgs<KeyAction>> currentValue = _keyActionEventHandler;
                do
                {
                    initialValue = currentValue;
                    // Delegate.Remove drops the last occurrence of value from the invocation list.
                    // The list stays unchanged if value is absent, and becomes null when the only
                    // handler is removed.
                    EventHandler<EventArgs<KeyAction>> sum = (EventHandler<EventArgs<KeyAction>>)Delegate.Remove(initialValue, value);
                    currentValue = System.Threading.Interlocked.CompareExchange(ref _keyActionEventHandler, sum, initialValue);
                } while (!ReferenceEquals(currentValue, initialValue));
            }
        }

        /// <summary>
        /// Uses the same compare-and-retry pattern as KeyActionOccurred, applied to the battery
        /// handler field.
        /// </summary>
        public event EventHandler<EventArgs<BatteryStatus>> BatteryChanged
        {
            add
            {
                EventHandler<EventArgs<BatteryStatus>> initialValue;
                EventHandler<EventArgs<BatteryStatus>> currentValue = _batteryChangedEventHandler;
                do
                {
                    initialValue = currentValue;
                    EventHandler<EventArgs<BatteryStatus>> sum = (EventHandler<EventArgs<BatteryStatus>>)Delegate.Combine(initialValue, value);
                    currentValue = System.Threading.Interlocked.CompareExchange(ref _batteryChangedEventHandler, sum, initialValue);
                } while (!ReferenceEquals(currentValue, initialValue));
            }
            remove
            {
                EventHandler<EventArgs<BatteryStatus>> initialValue;
                EventHandler<EventArgs<BatteryStatus>> currentValue = _batteryChangedEventHandler;
                do
                {
                    initialValue = currentValue;
                    EventHandler<EventArgs<BatteryStatus>> sum = (EventHandler<EventArgs<BatteryStatus>>)Delegate.Remove(initialValue, value);
                    currentValue = System.Threading.Interlocked.CompareExchange(ref _batteryChangedEventHandler, sum, initialValue);
                } while (!ReferenceEquals(currentValue, initialValue));
            }
        }

        /// <summary>
        /// Holds the combined subscriber list, or null when there are none; it is written only
        /// through the accessors above.
        /// </summary>
        private EventHandler<EventArgs<KeyAction>> _keyActionEventHandler;
        
        private void OnKeyActionOccurred(object sender, EventArgs<KeyAction> e)
        {
            // The event is raised with this instance as the sender instead of the original sender,
            // so subscribers see the master object. The arguments are forwarded unchanged.
            _keyActionEventHandler.Notify(this, e);
        }

        private EventHandler<EventArgs<BatteryStatus>> _batteryChangedEventHandler;
        
        private void OnBatteryChanged(object sender, EventArgs<BatteryStatus> e)
        {
            // Forwards battery notifications in the same way as OnKeyActionOccurred.
            _batteryChangedEventHandler.Notify(this, e);
        }

        #endregion

        #region Helper: EnsureSuccessfulResult / Register/Unregister for callbacks

        /// <summary>
        /// Called only when number is not null. The empty string is accepted here because the regex
        /// needs at least one digit.
        /// </summary>
        private bool IsValidSpeedDialNumber(string number)
        {
            return number.Length == 0 || _dialNumberRegex.IsMatch(number);
        }

        /// <summary>
        /// callerName is filled in by the compiler, so the exception message names the public
        /// method that failed, for example "GetAlertModeAsync responded with failure.". Any status
        /// other than Ok throws, and reply fields are read only after this check.
        /// </summary>
        private void EnsureSuccessfulResult(Result result, [CallerMemberName] string callerName = null)
        {
            // callerName is normally filled in automatically. This guard only applies when a
            // caller passes null explicitly.
            Guard.ArgumentNotNull(callerName, "callerName");
            
            // Any status other than Ok throws WapLinkPlusException. The message is formatted with
            // the invariant culture, so it reads the same on every device locale.
            if (result != Result.Ok)
            {
                throw new WapLinkPlusException(string.Format(CultureInfo.InvariantCulture, "{0} responded with failure.", callerName));
            }
        }

        private void RegisterForCallbackNotifications()
        {
            // The handlers are instance methods, so ProtocolCtrlCallbacks keeps a reference to
            // this instance until they are removed again.
            ProtocolCtrlCallbacks.KeyActionOccurred += OnKeyActionOccurred;
            ProtocolCtrlCallbacks.BatteryChanged += OnBatteryChanged;
        }

        private void UnregisterForCallbackNotifications()
        {
            // The method groups here create new delegates, but they compare equal to the ones
            // added earlier because the target and method match, so the removal finds them.
            ProtocolCtrlCallbacks.KeyActionOccurred -= OnKeyActionOccurred;
            ProtocolCtrlCallbacks.BatteryChanged -= OnBatteryChanged;
        }

        #endregion
    }
}
