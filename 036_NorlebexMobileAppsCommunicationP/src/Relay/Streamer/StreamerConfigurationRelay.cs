/*
 * Exposes a streamer accessory's configuration and pairing commands on top of a single protocol
 * object supplied by the base relay. Every public request method follows the same path. It runs
 * the base-class connection check, then makes one call on Protocol, converting model values with
 * FromModel before the call and ToModel after it. It rethrows any WapLinkPlusException as a
 * RelayException. Separately, the relay moves its KeyActionOccurred subscription from the old
 * protocol to the new one whenever the base class replaces it. It reports only lock and unlock key
 * actions to its own listeners through KeyLockStatusChanged.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;
using KeyAction = Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types.KeyAction;
using StaCm = Norlebex.MobileApps.ProductCatalog.Streamer.StreamerButton;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Streamer
{
    /// <summary>
    /// Adapts IRelayStreamerMasterExtension1 to IStreamerConfigurationRelay. The class keeps no
    /// configuration state of its own, so every getter asks the device again, and every setter
    /// writes to it at once.
    /// </summary>
    public sealed class StreamerConfigurationRelay : SingleProtocolRelayBase<IRelayStreamerMasterExtension1>, IStreamerConfigurationRelay
    {
        #region Events

        /// <summary>
        /// Raised with empty event args whenever the protocol reports a Locked or Unlocked key
        /// action. Listeners must call AreButtonsLockedAsync to learn the new state.
        /// </summary>
        public event EventHandler KeyLockStatusChanged;

        #endregion

        #region Constructors
        
        /// <summary>
        /// The protocol provider goes straight to the base class, which exposes the current
        /// protocol as Protocol and calls the update hooks below.
        /// </summary>
        public StreamerConfigurationRelay(
            IProtocolProvider<IRelayStreamerMasterExtension1> protocolProvider)
            : base(protocolProvider)
        {
        }

        #endregion

        #region IStreamerConfigurationRelay
        #region IStreamerModelRelay

        /// <summary>
        /// Forwards the device's answer unchanged. It adds no caching, so repeated calls each send
        /// a request.
        /// </summary>
        public async Task<bool> IsConfigurableAsync()
        {
            // This check runs before the try block. Any exception it raises therefore reaches the
            // caller as is, rather than being wrapped in a RelayException.
            EnsureIsConnected();

            bool isConfigurable;

            try
            {
                isConfigurable = await Protocol.IsConfigurableAsync();
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                // Only WapLinkPlusException is translated here; any other exception type passes
                // through untouched. The original exception goes to the RelayException as its
                // cause, so the protocol-level detail stays reachable.
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }

            return isConfigurable;
        }

        /// <summary>
        /// Asks the device to persist its current configuration. Setter calls such as
        /// SetAlertModeAsync do not call this themselves, so callers decide when to save.
        /// </summary>
        public async Task SaveConfigurationAsync()
        {
            EnsureIsConnected();

            try
            {
                await Protocol.SaveConfigAsync();
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }
        }

        /// <summary>
        /// The number is forwarded exactly as given. This method does no checks for null, empty or
        /// format, so any such handling is left to the protocol.
        /// </summary>
        public async Task SetPredefinedDialNumberAsync(string number)
        {
            EnsureIsConnected();

            try
            {
                await Protocol.SetSpeedDialNumberAsync(number);
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }
        }

        public async Task<string> GetPredefinedDialNumberAsync()
        {
            EnsureIsConnected();

            string dialNumber;

            try
            {
                // The string comes back from the protocol without trimming or conversion.
                dialNumber = await Protocol.GetSpeedDialNumberAsync();
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }

            return dialNumber;
        }

        public async Task SetAlertModeAsync(AlertMode alertMode)
        {
            EnsureIsConnected();

            try
            {
                // FromModel maps the model enum to the protocol's enum. It runs inside the try
                // block, but only a WapLinkPlusException it throws would be wrapped.
                await Protocol.SetAlertModeAsync(alertMode.FromModel());
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }
        }

        public async Task<AlertMode> GetAlertModeAsync()
        {
            EnsureIsConnected();

            AlertMode alertMode;

            try
            {
                // The parentheses make the await finish before ToModel runs, so the conversion
                // applies to the received protocol value rather than to the task.
                alertMode = (await Protocol.GetAlertModeAsync()).ToModel();
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }

            return alertMode;
        }
        
        public async Task SetVoiceAlertLevelAsync(VoiceAlertLevel alertLevel)
        {
            EnsureIsConnected();

            try
            {
                // The same model-to-protocol conversion as the alert mode setter, applied to the
                // voice alert level.
                await Protocol.SetVoiceAlertLevelAsync(alertLevel.FromModel());
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }
        }

        public async Task<VoiceAlertLevel> GetVoiceAlertLevelAsync()
        {
            EnsureIsConnected();

            VoiceAlertLevel alertLevel;

            try
            {
                // Converted back to the model type after the protocol call completes.
                alertLevel = (await Protocol.GetVoiceAlertLevelAsync()).ToModel();
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }

            return alertLevel;
        }

        public async Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language)
        {
            EnsureIsConnected();

            try
            {
                // The language is converted with FromModel, so only values that extension method
                // maps can reach the device.
                await Protocol.SetVoiceAlertLanguageAsync(language.FromModel());
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }
        }

        public async Task<VoiceAlertLanguage> GetVoiceAlertLanguageAsync()
        {
            EnsureIsConnected();

            VoiceAlertLanguage language;

            try
            {
                // The protocol's language value is mapped back to VoiceAlertLanguage before it is
                // returned.
                language = (await Protocol.GetVoiceAlertLanguageAsync()).ToModel();
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }

            return language;
        }

        public async Task EnableCallerIdAsync(bool enable)
        {
            EnsureIsConnected();

            try
            {
                // The flag is passed as is: true turns caller ID on and false turns it off.
                await Protocol.EnableCallerIdAsync(enable);
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }
        }

        public async Task<bool> IsCallerIdEnabledAsync()
        {
            EnsureIsConnected();

            bool isEnabled;

            try
            {
                // Returns the device's current caller-ID setting.
                isEnabled = await Protocol.IsCallerIdEnabledAsync();
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }

            return isEnabled;
        }

        /// <inheritdoc />
        public async Task SetButtonDialFunctionAsync(DialingFunction function, StaCm button)
        {
            EnsureIsConnected();

            try
            {
                // Both arguments are converted before the call. The protocol takes the function
                // first and the button second, the reverse of this method's parameter order.
                await Protocol.AssignDialFunctionToButtonAsync(function.FromModel(), button.FromModel());
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }
        }

        /// <inheritdoc />
        public async Task<DialingFunction> GetButtonDialFunctionAsync(StaCm button)
        {
            EnsureIsConnected();

            DialingFunction function;

            try
            {
                // The button is converted to the protocol type for the request, and the function
                // in the reply is converted back to the model type.
                function = (await Protocol.GetDialFunctionForButtonAsync(button.FromModel())).ToModel();
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }

            return function;
        }

        /// <inheritdoc />
        public async Task SetButtonDuringCallFunctionAsync(DuringCallFunction function, StaCm button)
        {
            EnsureIsConnected();

            try
            {
                // Mirrors SetButtonDialFunctionAsync, but sets the behaviour used while a call is
                // active.
                await Protocol.AssignDuringCallFunctionToButtonAsync(function.FromModel(), button.FromModel());
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }
        }

        /// <inheritdoc />
        public async Task<DuringCallFunction> GetButtonDuringCallFunctionAsync(StaCm button)
        {
            EnsureIsConnected();

            DuringCallFunction function;

            try
            {
                // The same request-and-convert pattern as GetButtonDialFunctionAsync, applied to
                // the during-call function.
                function = (await Protocol.GetDuringCallFunctionForButtonAsync(button.FromModel())).ToModel();
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }

            return function;
        }

        /// <inheritdoc />
        public async Task LockButtonsAsync(bool lockButtons)
        {
            EnsureIsConnected();

            try
            {
                // True locks the keys and false unlocks them. Any resulting change is also
                // reported through KeyLockStatusChanged once the protocol raises the matching key
                // action.
                await Protocol.LockKeysAsync(lockButtons);
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }
        }

        /// <inheritdoc />
        public async Task<bool> AreButtonsLockedAsync()
        {
            EnsureIsConnected();

            bool areLocked;
            try
            {
                // Reads the lock state directly from the device instead of tracking it from
                // key-action events.
                areLocked = await Protocol.AreKeysLockedAsync();
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }

            return areLocked;
        }

        #endregion // IStreamerModelRelay
        #region IStreamerPairingRelay

        public async Task StartPairingModeAsync()
        {
            EnsureIsConnected();

            try
            {
                // This only starts pairing mode. Nothing here waits for a pairing to complete or
                // reports its result.
                await Protocol.StartPairingModeAsync();
            }
            catch (Library.WapLinkPlus.WapLinkPlusException ex)
            {
                throw new Norlebex.MobileApps.CommunicationProvider.Relay.RelayException(
                    "Error while sending request", ex);
            }
        }

        #endregion // IStreamerPairingRelay
        #endregion // IStreamerConfigurationRelay

        #region Protocol event handling

        /// <summary>
        /// Called by the base class before the protocol is replaced. The handler is removed from
        /// the outgoing protocol so it stops raising KeyLockStatusChanged for a protocol that is no
        /// longer in use.
        /// </summary>
        protected override void OnProtocolUpdating()
        {
            UnregisterForProtocolEvents();
        }

        protected override void OnProtocolUpdated()
        {
            // Called after the new protocol is in place, so the subscription moves to it. The
            // pairing of unsubscribe-before and subscribe-after keeps exactly one handler
            // attached.
            RegisterForProtocolEvents();
        }

        #endregion

        #region Private methods

        private void RegisterForProtocolEvents()
        {
            // Protocol may be null, for example before a protocol is set or after it is cleared.
            // In that case there is nothing to subscribe to and the step is skipped.
            if (Protocol != null)
            {
                Protocol.KeyActionOccurred += OnKeyActionOccurred;
            }
        }

        private void UnregisterForProtocolEvents()
        {
            if (Protocol != null)
            {
                // Removing a handler that was never added has no effect on a C# event, so an
                // unmatched unregister does no harm.
                Protocol.KeyActionOccurred -= OnKeyActionOccurred;
            }
        }

        private void OnKeyActionOccurred(object sender, EventArgs<KeyAction> e)
        {
            // All other key actions are ignored, so KeyLockStatusChanged fires only on lock-state
            // changes and not on ordinary button presses.
            if (e.Data == KeyAction.Locked || e.Data == KeyAction.Unlocked)
            {
                // Notify is the shared event helper. The event carries no data, so the new state
                // is not passed along.
                KeyLockStatusChanged.Notify(this, System.EventArgs.Empty);
            }
        }

        #endregion
    }
}
