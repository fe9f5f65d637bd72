/*
 * Wraps a streamer accessory's request/response protocol in async methods. Each method checks the
 * connection, logs, sends one request through ProtectAsync with the shared timeout, and turns any
 * non-Ok status into a WapLinkPlusException before reading the response. Settings travel as
 * integer config elements, mapped to and from the app's enums by ToWap/FromWap, or as UTF-8 byte
 * strings for the speed dial number. Key actions pushed by the device come in on the callback
 * object, which the constructor subscribes to and OnDisconnectedRaised unsubscribes from, and are
 * re-raised as KeyActionOccurred.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1
{
    #region using directives
    using System.Threading.Tasks;
    using Norlebex.Wap.Papi.Protocols;
    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.MobileApps.Core.Threading;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.RelayStreamer;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;
    using KeyAction = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types.KeyAction;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1.Types;
    using System.Text;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Runtime.CompilerServices;
    #endregion

	internal sealed partial class RelayStreamerMaster : MasterProtocol<Norlebex.Wap.Papi.Protocols.IRelayStreamerMaster, IRelayStreamerMasterCallbacks>, IRelayStreamerMaster, IRelayStreamerMasterCallbacksExtension1
	{
	    /// <summary>
	    /// The base class receives the endpoint, lock and protector, and the callback subscription
	    /// is made here. Key actions are therefore forwarded from construction until
	    /// OnDisconnectedRaised runs.
	    /// </summary>
	    public RelayStreamerMaster(IEndpoint<Norlebex.Wap.Papi.Protocols.IRelayStreamerMaster, IRelayStreamerMasterCallbacks> endpoint, AsyncLock wapLock, IProtocolExceptionProtector protector)
            : base(endpoint, wapLock, protector)
		{
            // The cast inside this helper requires ProtocolCtrlCallbacks to implement
            // IRelayStreamerMasterCallbacksExtension1; otherwise construction fails with
            // InvalidCastException.
            this.RegisterForCallbackNotifications();
        }
		
		/// <summary>
		/// Overrides the disconnect hook so that a disconnected master stops forwarding key actions
		/// to its subscribers.
		/// </summary>
		public override void OnDisconnectedRaised()
		{
			// Base handling runs first; only then is the handler detached.
			base.OnDisconnectedRaised();
			
			// unregister for callbacks
            this.UnregisterForCallbackNotifications();
        }
		
		/// <summary>
		/// Every public operation below follows the same order: connection check, log, send, status
		/// check, then read the payload. The check comes first so nothing is logged or sent on a
		/// disconnected master.
		/// </summary>
		public async Task<bool> IsNeckloopPluggedAsync()
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending IsNeckloopPlugged Request");
			
			// The lambda receives the protocol proxy p, and the request is sent through
			// ProtectAsync. Configuration.WapLinkPlusTimeoutMilliseconds is passed as the
			// request's timeout argument.
			var rsp = await this.ProtectAsync(p => p.SendIsNeckloopPluggedReq(Configuration.WapLinkPlusTimeoutMilliseconds));

			// The status is checked before plugged is read, so a failed response throws rather
			// than returning whatever default the field holds.
			this.EnsureSuccessfulResult(rsp.status);
            return rsp.plugged;
        }

		public async Task<byte[]> GetFittingBlobInfoAsync()
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending GetFittingBlobInfo Request");
			
			var rsp = await this.ProtectAsync(p => p.SendGetFittingBlobInfoReq(Configuration.WapLinkPlusTimeoutMilliseconds));
			
			this.EnsureSuccessfulResult(rsp.status);		
            // Returns the Elements array of the response's info field as it stands; no parsing
            // happens here.
            return rsp.info.Elements;
		}
		
		public async Task<byte[]> GetFittingBlobAsync()
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending GetFittingBlob Request");
			
			var rsp = await this.ProtectAsync(p => p.SendGetFittingBlobReq(Configuration.WapLinkPlusTimeoutMilliseconds));
			
			this.EnsureSuccessfulResult(rsp.status);
            // Same pattern as the info request, but yields the blob field's Elements.
            return rsp.blob.Elements;
		}
		
		public async Task StartPairingModeAsync()
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending StartPairingMode Request");
			
			var rsp = await this.ProtectAsync(p => p.SendStartPairingModeReq(Configuration.WapLinkPlusTimeoutMilliseconds));
			
			this.EnsureSuccessfulResult(rsp.status);
		}

	    /// <summary>
	    /// Reports the device's pairingActive flag, typically checked after StartPairingModeAsync.
	    /// </summary>
	    public async Task<bool> IsInPairingModeAsync()
	    {
            this.EnsureConnected();

            Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending IsInPairingMode Request");

            var rsp = await this.ProtectAsync(p => p.SendIsInPairingModeReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            this.EnsureSuccessfulResult(rsp.status);

            return rsp.pairingActive;
        }

	    /// <summary>
	    /// The request is named IsConfigChangeable on the wire; the result is its isChangeable
	    /// flag.
	    /// </summary>
	    public async Task<bool> IsConfigurableAsync()
	    {
            this.EnsureConnected();

            Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending IsConfigChangeable Request");

            var rsp = await this.ProtectAsync(p => p.SendIsConfigChangeableReq(Configuration.WapLinkPlusTimeoutMilliseconds));

            this.EnsureSuccessfulResult(rsp.status);

            return rsp.isChangeable;
	    }

		/// <summary>
		/// Null and the empty string both send a zero-length value. Any other string must match the
		/// dial number pattern, e.g. "+4512345678" passes, while "45 123" (space) and "+" (no
		/// digit) throw ArgumentException before anything is sent.
		/// </summary>
		public async Task SetSpeedDialNumberAsync(string number)
		{
			this.EnsureConnected();
            if (number != null)
            {
                if (!IsValidSpeedDialNumber(number))
                {
                    throw new System.ArgumentException("Invalid format for speed dial number.");
                }
            }

            // A null number becomes an empty array, so null and "" produce identical requests.
            byte[] valueBytes = number == null ? new byte[0] : System.Text.Encoding.UTF8.GetBytes(number);
            
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending SetSpeedDialNumber Request:{0}", number);
			
			// Uses the string variant of the config request, keyed by
			// ConfigStringElement.PredefinedDialNumber, unlike the integer settings below.
			var rsp = await this.ProtectAsync(p => p.SendConfigSetStringReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigStringElement.PredefinedDialNumber, valueBytes));
			
			this.EnsureSuccessfulResult(rsp.status);
		}

        public async Task<string> GetSpeedDialNumberAsync()
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending GetSpeedDialNumber Request");
			
			var rsp = await this.ProtectAsync(p => p.SendConfigGetStringReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigStringElement.PredefinedDialNumber));
			
			this.EnsureSuccessfulResult(rsp.status);

            // A null configValue yields string.Empty. Otherwise the bytes are decoded as UTF-8,
            // mirroring the encoding used by SetSpeedDialNumberAsync.
            return rsp.configValue == null ? string.Empty : Encoding.UTF8.GetString(rsp.configValue, 0, rsp.configValue.Length);
        }

        public async Task SetAlertModeAsync(AlertMode alertMode)
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending SetAlertMode Request:{0}", alertMode);
			
			// ToWap maps the app enum to the protocol enum, which is cast to int because
			// SendConfigSetReq carries every setting as an integer.
			var rsp = await this.ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.BeepOrVoice, (int)alertMode.ToWap()));
			
			this.EnsureSuccessfulResult(rsp.status);
		}
		
		public async Task<AlertMode> GetAlertModeAsync()
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending GetAlertMode Request");
			
			var rsp = await this.ProtectAsync(p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.BeepOrVoice));
			
			this.EnsureSuccessfulResult(rsp.status);
            // The integer is cast back to the protocol enum BeepOrVoiceEnum, and FromWap maps it
            // to the app's AlertMode.
            return ((BeepOrVoiceEnum)rsp.configValue).FromWap();
		}
		
		public async Task SetVoiceAlertLevelAsync(VoiceAlertLevel alertLevel)
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending SetVoiceAlertLevel Request:{0}", alertLevel);
			
			// Same integer config pattern as the alert mode, keyed by
			// ConfigElement.VoiceAlertMode.
			var rsp = await this.ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.VoiceAlertMode, (int)alertLevel.ToWap()));
			
			this.EnsureSuccessfulResult(rsp.status);
		}
		
		public async Task<VoiceAlertLevel> GetVoiceAlertLevelAsync()
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending GetVoiceAlertLevel Request");
			
			var rsp = await this.ProtectAsync(p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.VoiceAlertMode));
			
			this.EnsureSuccessfulResult(rsp.status);
            // Decodes through VoiceAlertModeEnum, the protocol enum paired with VoiceAlertMode in
            // the setter.
            return ((VoiceAlertModeEnum)rsp.configValue).FromWap();
		}
		
		public async Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language)
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending SetVoiceAlertLanguage Request:{0}", language);
			
			// Language is stored under ConfigElement.VoiceLang.
			var rsp = await this.ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.VoiceLang, (int)language.ToWap()));
			
			this.EnsureSuccessfulResult(rsp.status);
		}
		
		public async Task<VoiceAlertLanguage> GetVoiceAlertLanguageAsync()
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending GetVoiceAlertLanguage Request");
			
			var rsp = await this.ProtectAsync(p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.VoiceLang));
			
			this.EnsureSuccessfulResult(rsp.status);
            // Decodes through VoiceLangEnum, the protocol enum paired with VoiceLang in the
            // setter.
            return ((VoiceLangEnum)rsp.configValue).FromWap();
		}
		
		public async Task EnableCallerIdAsync(bool enable)
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending EnableCallerId Request: {0}", enable);
			
			// The flag is encoded as 1 for true and 0 for false.
			var rsp = await this.ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.CallerIdent, enable ? 1 : 0));
			
			this.EnsureSuccessfulResult(rsp.status);
		}
		
		public async Task<bool> IsCallerIdEnabledAsync()
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending GetCallerId Request");
			
			var rsp = await this.ProtectAsync(p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, ConfigElement.CallerIdent));
			
			this.EnsureSuccessfulResult(rsp.status);
			
			// Only a value of exactly 1 counts as enabled; 0 and any other value return false.
			return rsp.configValue == 1;
		}
		
		public async Task AssignDialFunctionToButtonAsync(DialingFunction function, StreamerButton button)
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending SetDialingFunction Request. Function:{0} Button:{1}", function, button);
			// Both the config element and the encoded value depend on the button.
			// function.ToWap(button) takes the button because each button has its own protocol
			// enum, as the getter's switch shows.
			var rsp = await this.ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds, button.ToDialingConfigElement(), function.ToWap(button)));
            this.EnsureSuccessfulResult(rsp.status);
		}
		
		public async Task<DialingFunction> GetDialFunctionForButtonAsync(StreamerButton button)
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending GetDialingFunction Request. Button:{0}", button);
			
			// Reads the same button-specific element that AssignDialFunctionToButtonAsync writes.
			var rsp = await this.ProtectAsync(p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, button.ToDialingConfigElement()));
			
			this.EnsureSuccessfulResult(rsp.status);
			
			// The same integer is decoded with a different protocol enum per button:
			// MainButtonLongEnum for Main, FunctionButtonLongEnum for Connect. Any other button
			// reaches the default case and throws, but only after the request has been sent and
			// its status checked.
			switch (button)
			{
			    case StreamerButton.Main:
			        return ((MainButtonLongEnum)rsp.configValue).FromWap();
			    case StreamerButton.Connect:
			        return ((FunctionButtonLongEnum)rsp.configValue).FromWap();
				default:
					// The name string identifies the button parameter in the ArgumentException.
					throw new System.ArgumentException("Invalid StreamerButton value", "button");
			}
		}
		
		public async Task AssignDuringCallFunctionToButtonAsync(DuringCallFunction function, StreamerButton button)
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending SetDuringCallFunction Request. Function:{0} Button:{1}", function, button);
			// Uses the during-call config element for the button, so it is stored separately from
			// the dialing function assigned above.
			var rsp = await this.ProtectAsync(p => p.SendConfigSetReq(Configuration.WapLinkPlusTimeoutMilliseconds, button.ToDuringCallConfigElement(), function.ToWap(button)));
            this.EnsureSuccessfulResult(rsp.status);
		}
		
		public async Task<DuringCallFunction> GetDuringCallFunctionForButtonAsync(StreamerButton button)
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending GetDuringCallFunction Request. Button:{0}", button);
			
			var rsp = await this.ProtectAsync(p => p.SendConfigGetReq(Configuration.WapLinkPlusTimeoutMilliseconds, button.ToDuringCallConfigElement()));
			
			this.EnsureSuccessfulResult(rsp.status);
			
			// Mirrors the dialing-function switch but with the during-phone-call protocol enums.
			// An unmatched button again throws after the round trip.
			switch (button)
			{
			    case StreamerButton.Main:
			        return ((MainButtonLongDuringPhoneCallEnum)rsp.configValue).FromWap();
			    case StreamerButton.Connect:
			        return ((FunctionButtonLongDuringPhoneCallEnum)rsp.configValue).FromWap();
				default:
					throw new System.ArgumentException("Invalid StreamerButton value", "button");
			}
		}
		
		public async Task<bool> AreKeysLockedAsync()
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending AreKeysLocked Request");
			
			// Queries the key lock state with its own request rather than a config element.
			var rsp = await this.ProtectAsync(p => p.SendIsKeysLockedReq(Configuration.WapLinkPlusTimeoutMilliseconds));
			
			this.EnsureSuccessfulResult(rsp.status);
			
			return rsp.locked;
		}
		
		public async Task LockKeysAsync(bool lockKeys)
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending LockKeys Request:{0}", lockKeys);
			
			// The protocol has separate lock and unlock requests rather than one request with a
			// flag. Each branch awaits and checks its own response.
			if (lockKeys)
			{
                var rsp = await this.ProtectAsync(p => p.SendKeysLockReq(Configuration.WapLinkPlusTimeoutMilliseconds));
				this.EnsureSuccessfulResult(rsp.status);
			}
			else
			{
                var rsp = await this.ProtectAsync(p => p.SendKeysUnlockReq(Configuration.WapLinkPlusTimeoutMilliseconds));
				this.EnsureSuccessfulResult(rsp.status);				
			}
		}
		
		public async Task SaveConfigAsync()
		{
			this.EnsureConnected();
			
			Norlebex.MobileApps.Core.Logging.LogService.Log(this, LogSeverity.Info, "Sending SaveConfig Request");
			
			// Sends the config save request. The setters above only send their individual
			// config-set requests.
			var rsp = await this.ProtectAsync(p => p.SendConfigSaveReq(Configuration.WapLinkPlusTimeoutMilliseconds));
			
			this.EnsureSuccessfulResult(rsp.status);
		}

		/// <summary>
		/// Raised for each key action the device reports through the callback interface while the
		/// master is subscribed.
		/// </summary>
		public event System.EventHandler<Norlebex.MobileApps.Core.Common.Events.EventArgs<KeyAction>> KeyActionOccurred;
		
		private void OnKeyActionOccurred(object sender, Norlebex.MobileApps.Core.Common.Events.EventArgs<KeyAction> e)
        {
            // The callback's sender is replaced with this master, so subscribers see the master
            // and not the internal callback object. The event args are passed on unchanged.
            this.KeyActionOccurred.Notify(this, e);
        }

	    private bool IsValidSpeedDialNumber(string number)
	    {
	        // The empty string is accepted explicitly because the pattern requires at least one
	        // digit. Combined with the null check in the setter, this lets callers clear the
	        // number.
	        return (number.Length == 0) || this._dialNumberRegex.IsMatch(number);
	    }

        /// <summary>
        /// CallerMemberName fills in the calling method's name, so the exception names the failed
        /// operation, e.g. "SetAlertModeAsync responded with failure." Any status other than
        /// Ok throws, including timeouts reported through the status.
        /// </summary>
        private void EnsureSuccessfulResult(Norlebex.Wap.Papi.Protocols.RelayStreamer.Result result, [CallerMemberName] string callerName = null)
        {
            // callerName is only null if a caller passes null explicitly, since CallerMemberName
            // supplies it otherwise.
            Norlebex.MobileApps.Core.Guard.ArgumentNotNull(callerName, "callerName");

            // The comparison is against Result.Ok alone, so every other Result member leads to the
            // exception.
            if (result != Norlebex.Wap.Papi.Protocols.RelayStreamer.Result.Ok)
            {
                throw new WapLinkPlusException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} responded with failure.", callerName));
            }
        }
        /// <summary>
        /// Called once from the constructor. The handler is a method group, so the same delegate
        /// can later be removed by UnregisterForCallbackNotifications.
        /// </summary>
        private void RegisterForCallbackNotifications()
        {
            ((IRelayStreamerMasterCallbacksExtension1)this.ProtocolCtrlCallbacks).KeyActionOccurred += this.OnKeyActionOccurred;
        }
        /// <summary>
        /// Called from OnDisconnectedRaised. It removes the handler added by
        /// RegisterForCallbackNotifications.
        /// </summary>
        private void UnregisterForCallbackNotifications()
        {
            ((IRelayStreamerMasterCallbacksExtension1)this.ProtocolCtrlCallbacks).KeyActionOccurred -= this.OnKeyActionOccurred;
        }

        /// <summary>
        /// An optional single leading plus followed by one or more ASCII digits 0 to 9. Spaces,
        /// dashes and parentheses are rejected.
        /// </summary>
        private readonly Regex _dialNumberRegex = new Regex("^[+]?[0-9]+$");
	}
}
