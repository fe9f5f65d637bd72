using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common;
using KeyAction = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types.KeyAction;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Streamer
{
    /// <summary>
    /// Sets and initializes properties of streamer configuration using WAP and <see cref="IRelayStreamerMasterExtension1"/> class. Inherits from <see cref="SingleProtocolRelayBase{T}"/>.
    /// </summary>
    public sealed class StreamerConfigurationRelay : SingleProtocolRelayBase<IRelayStreamerMasterExtension1>, IStreamerConfigurationRelay
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerConfigurationRelay"/> class.
        /// </summary>
        /// <param name="protocolProvider">The protocol provider.</param>
        public StreamerConfigurationRelay(IProtocolProvider<IRelayStreamerMasterExtension1> protocolProvider)
            : base(protocolProvider)
        {
        }

        #endregion

        #region Events
        /// <summary>
        /// Triggers when key lock status of device has been updated
        /// </summary>
        public event EventHandler KeyLockStatusChanged;

        #endregion

        #region Public Methods

        /// <summary>
        /// Asynchronously checks whether the current streamer master device supports persistent storage of <see cref="IStreamerConfigurationRelay"/> properties.
        /// </summary>
        /// <returns></returns>
        public async Task<bool> IsConfigurableAsync()
        {
            // Every public method first checks the connection, so nothing goes out over the link
            // while it is down; that failure comes from the base class and is not wrapped into
            // RelayException.
            this.EnsureIsConnected();

            // Only WapLinkPlusException is translated; any other exception from the protocol
            // passes through unchanged, so callers see RelayException for link errors only.
            try
            {
                return await this.Protocol.IsConfigurableAsync();
            }
            catch (WapLinkPlusException e)
            {
                // The link error is kept as the inner exception so the protocol-level cause
                // remains available to whoever catches the RelayException.
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously stores the current streamer configuration in a persistent storage in the streamer. Use <see cref="IStreamerConfigurationRelay.IsConfigurableAsync"/> to check whether the configuration is persistable.
        /// </summary>
        /// <returns></returns>
        public async Task SaveConfigurationAsync()
        {
            this.EnsureIsConnected();

            try
            {
                // Persists whatever settings are currently in effect on the streamer; the setters
                // in this class change the current configuration, and a caller that wants the
                // change kept should check IsConfigurableAsync and then call this method.
                await this.Protocol.SaveConfigAsync();
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously sets the speed dial number (i.e. the number that is dialed upon pressing the speed dial button).
        /// </summary>
        /// <param name="number">The speed dial number.</param>
        /// <returns></returns>
        public async Task SetPredefinedDialNumberAsync(string number)
        {
            this.EnsureIsConnected();

            try
            {
                // The number is passed through as given; this layer does no format, empty or null
                // checks, so any validation or rejection comes from the protocol.
                await this.Protocol.SetSpeedDialNumberAsync(number);
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously gets the speed dial number.
        /// </summary>
        /// <returns>The speed dial number if exists.</returns>
        public async Task<string> GetPredefinedDialNumberAsync()
        {
            this.EnsureIsConnected();

            try
            {
                return await this.Protocol.GetSpeedDialNumberAsync();
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously sets alert mode.
        /// </summary>
        /// <param name="alertMode">The alert mode.</param>
        /// <returns></returns>
        public async Task SetAlertModeAsync(AlertMode alertMode)
        {
            this.EnsureIsConnected();

            try
            {
                // The model value is mapped to the protocol type before sending; a value with no
                // protocol counterpart fails in FromModel, before any request is made.
                await this.Protocol.SetAlertModeAsync(alertMode.FromModel());
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously gets alert mode.
        /// </summary>
        /// <returns>The alert mode.</returns>
        public async Task<AlertMode> GetAlertModeAsync()
        {
            this.EnsureIsConnected();

            try
            {
                // The protocol reply is mapped back to the model type, so a value the model does
                // not know fails during conversion after the request has already succeeded.
                return (await this.Protocol.GetAlertModeAsync()).ToModel();
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously sets the alert level when in voice alert mode.
        /// </summary>
        /// <returns></returns>
        public async Task SetVoiceAlertLevelAsync(VoiceAlertLevel alertLevel)
        {
            this.EnsureIsConnected();

            try
            {
                await this.Protocol.SetVoiceAlertLevelAsync(alertLevel.FromModel());
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously gets the alert level when in voice alert mode.
        /// </summary>
        /// <returns>The alert level.</returns>
        public async Task<VoiceAlertLevel> GetVoiceAlertLevelAsync()
        {
            this.EnsureIsConnected();

            try
            {
                return (await this.Protocol.GetVoiceAlertLevelAsync()).ToModel();
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously sets the voice alert language when in voice alert mode.
        /// </summary>
        /// <returns></returns>
        public async Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language)
        {
            this.EnsureIsConnected();

            try
            {
                await this.Protocol.SetVoiceAlertLanguageAsync(language.FromModel());
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously gets the voice alert language when in voice alert mode.
        /// </summary>
        /// <returns>The voice alert language.</returns>
        public async Task<VoiceAlertLanguage> GetVoiceAlertLanguageAsync()
        {
            this.EnsureIsConnected();

            try
            {
                return (await this.Protocol.GetVoiceAlertLanguageAsync()).ToModel();
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously enables or disables the caller ID feature of the master device.
        /// </summary>
        /// <returns>Task.</returns>
        public async Task EnableCallerIdAsync(bool enable)
        {
            this.EnsureIsConnected();

            try
            {
                await this.Protocol.EnableCallerIdAsync(enable);
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously checks whether caller id is enabled or not.
        /// </summary>
        /// <returns>True if caller id is enabled.</returns>
        public async Task<bool> IsCallerIdEnabledAsync()
        {
            this.EnsureIsConnected();

            try
            {
                return await this.Protocol.IsCallerIdEnabledAsync();
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously sets the dialing function for a hardware button.
        /// </summary>
        /// <returns></returns>
        public async Task SetButtonDialFunctionAsync(DialingFunction function, StreamerButton button)
        {
            this.EnsureIsConnected();

            try
            {
                // The function and the button are converted separately and sent in one request, so
                // the dialing function is assigned per button rather than globally.
                await this.Protocol.AssignDialFunctionToButtonAsync(function.FromModel(), button.FromModel());
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously gets the dial function assigned to the specified button.
        /// </summary>
        /// <returns>The dial function assigned to the specified button.</returns>
        public async Task<DialingFunction> GetButtonDialFunctionAsync(StreamerButton button)
        {
            this.EnsureIsConnected();

            try
            {
                return (await this.Protocol.GetDialFunctionForButtonAsync(button.FromModel())).ToModel();
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously sets the during call function for a hardware button.
        /// </summary>
        /// <returns></returns>
        public async Task SetButtonDuringCallFunctionAsync(DuringCallFunction function, StreamerButton button)
        {
            this.EnsureIsConnected();

            try
            {
                // Kept separate from the dialing assignment, so a button can hold one dialing
                // function and one during-call function at the same time.
                await this.Protocol.AssignDuringCallFunctionToButtonAsync(function.FromModel(), button.FromModel());
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously gets the during call function assigned to the specified button.
        /// </summary>
        /// <returns>The during call function assigned to the specified button.</returns>
        public async Task<DuringCallFunction> GetButtonDuringCallFunctionAsync(StreamerButton button)
        {
            this.EnsureIsConnected();

            try
            {
                return (await this.Protocol.GetDuringCallFunctionForButtonAsync(button.FromModel())).ToModel();
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request", e);
            }
        }

        /// <summary>
        /// Asynchronously locks the buttons of the streamer master device.
        /// </summary>
        /// <param name="lockButtons">if set to <c>true</c> buttons will be locked.</param>
        /// <returns></returns>
        public async Task LockButtonsAsync(bool lockButtons)
        {
            this.EnsureIsConnected();

            try
            {
                // Passing false unlocks the keys. Once the device reports the change, the new
                // state reaches subscribers through KeyLockStatusChanged by way of a key action,
                // not through this call.
                await this.Protocol.LockKeysAsync(lockButtons);
            }
            catch (WapLinkPlusException ex)
            {
                throw new RelayException("Error while sending request", ex);
            }
        }

        /// <summary>
        /// Asynchronously checks whether the buttons of the streamer master device are locked.
        /// </summary>
        /// <returns></returns>
        public async Task<bool> AreButtonsLockedAsync()
        {
            this.EnsureIsConnected();

            try
            {
                // Reads the state straight from the device on every call; this class keeps no
                // cached lock state.
                return await this.Protocol.AreKeysLockedAsync();
            }
            catch (WapLinkPlusException ex)
            {
                throw new RelayException("Error while sending request", ex);
            }
        }

        /// <summary>
        /// Asynchronously starts WLP master's pairing mode.
        /// </summary>
        /// <returns></returns>
        public async Task StartPairingModeAsync()
        {
            this.EnsureIsConnected();

            try
            {
                // Only tells the master device to enter pairing mode; the returned task says
                // nothing about whether a pairing then succeeds.
                await this.Protocol.StartPairingModeAsync();
            }
            catch (WapLinkPlusException ex)
            {
                throw new RelayException("Error while sending request", ex);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Called before the base class swaps in a new protocol instance. Detaching here keeps the
        /// old protocol from holding a reference to this relay and from firing key actions after it
        /// has been replaced.
        /// </summary>
        protected override void OnProtocolUpdating()
        {
            this.UnregisterForProtocolEvents();
        }

        /// <summary>
        /// Called after the new protocol is in place, so the handler is attached to the current
        /// instance. Paired with OnProtocolUpdating, this keeps exactly one subscription per
        /// protocol across repeated updates.
        /// </summary>
        protected override void OnProtocolUpdated()
        {
            this.RegisterForProtocolEvents();
        }

        /// <summary>
        /// The protocol is typed as the master extension interface but is cast to the callbacks
        /// interface to reach KeyActionOccurred, so any protocol supplied here must implement both,
        /// or the cast throws InvalidCastException.
        /// </summary>
        private void RegisterForProtocolEvents()
        {
            // Protocol can be null between updates, for example when the link is gone; without
            // this check the cast and subscription would throw a NullReferenceException.
            if (Protocol != null)
            {
                ((IRelayStreamerMasterCallbacksExtension1)Protocol).KeyActionOccurred += this.OnKeyActionOccurred;
            }
        }

        /// <summary>
        /// Uses the same handler instance and the same cast as registration, so the removal matches
        /// the earlier subscription; removing a handler that was never added does nothing.
        /// </summary>
        private void UnregisterForProtocolEvents()
        {
            // Skips the removal when no protocol is set, so the update sequence can run from a
            // disconnected state.
            if (Protocol != null)
            {
                ((IRelayStreamerMasterCallbacksExtension1)Protocol).KeyActionOccurred -= this.OnKeyActionOccurred;
            }
        }

        /// <summary>
        /// Runs for every key action the protocol raises; only the keys-locked and keys-unlocked
        /// actions raise KeyLockStatusChanged, all other actions are ignored.
        /// </summary>
        private void OnKeyActionOccurred(object sender, Core.Common.Events.EventArgs<KeyAction> e)
        {
            // Subscribers re-read the lock state after either action and receive no payload
            // telling them which one occurred.
            if (e.Data == KeyAction.KeysLocked || e.Data == KeyAction.KeysUnlocked)
            {
                // Notify is an extension on the event handler; the shown code calls it even when
                // no handler is attached, so a missing subscriber must not stop the relay from
                // processing further key actions.
                KeyLockStatusChanged.Notify(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
