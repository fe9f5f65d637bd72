using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types;


namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1
{
    /// <summary>
    /// Master-based implementation of RelayStreamer extension 1 protocol.
    /// </summary>
    internal sealed class RelayStreamerMasterBasedExtension1 : IRelayStreamerMasterExtension1, IRelayStreamerMasterCallbacksExtension1
    {
        #region Fields
        /// <summary>
        /// Relay Streamer Master object for protocol work implementation.
        /// </summary>
        private readonly IRelayStreamerMaster _master;
        #endregion


        #region Constructor
        /// <summary>
        /// Creates and initializes instance of the master-based RelayStreamer extension 1 class.
        /// </summary>
        /// <param name="master">Reference to Relay Streamer master object.</param>
        public RelayStreamerMasterBasedExtension1(IRelayStreamerMaster master)
        {
            // The guard must run before RegisterForEvents, which dereferences _master. A null
            // master is rejected here instead of failing inside the event wiring.
            _master = Guard.ArgumentNotNull(master, "master");

            // RegisterForEvents casts the master to IRelayStreamerMasterCallbacksExtension1. A
            // master that does not also implement that interface throws InvalidCastException here,
            // so construction fails. The handler is attached once per instance and nothing in this
            // class detaches it. The master's event therefore keeps this instance reachable for as
            // long as the master lives. Forwarded key actions carry this instance as sender, not
            // the master.
            RegisterForEvents();
        }
        #endregion


        #region Protocol public methods
        /// <summary>
        /// Gets flag about neckloop plugging status.
        /// </summary>
        /// <returns>Returns "true" if neckloop is plugged to Relay Streamer or "false" otherwise.</returns>
        public async Task<bool> IsNeckloopPluggedAsync()
        {
            // Every member of this class only awaits the matching master call. No caching, retries
            // or state live here, and an exception from the master reaches the caller through the
            // returned task.
            var status = await _master.IsNeckloopPluggedAsync();
            return status;
        }

        /// <summary>
        /// Gets flag about RC function enable status.
        /// </summary>
        /// <returns>Returns "true" if RC is enabled or "false" otherwise.</returns>
        public async Task<bool> IsRcFunctionEnabledAsync()
        {
            var status = await _master.IsRcFunctionEnabledAsync();
            return status;
        }

        /// <summary>
        /// Gets binary data of Streamer data block with fitting information.
        /// </summary>
        /// <returns>Returns byte array with Streamer data block with fitting information.</returns>
        public async Task<byte[]> GetFittingBlobInfoAsync()
        {
            // This and GetFittingBlobAsync share the same summary but call different master
            // members, so they are not interchangeable. The array is returned as the master
            // produced it, and no copy is made here.
            return await _master.GetFittingBlobInfoAsync();
        }

        /// <summary>
        /// Gets binary data of Streamer data block with fitting information.
        /// </summary>
        /// <returns>Returns byte array with Streamer data block with fitting information.</returns>
        public async Task<byte[]> GetFittingBlobAsync()
        {
            return await _master.GetFittingBlobAsync();
        }

        /// <summary>
        /// Sets pairing mode.
        /// </summary>
        public async Task StartPairingModeAsync()
        {
            await _master.StartPairingModeAsync();
        }

        /// <summary>
        /// Gets pairing mode status.
        /// </summary>
        /// <returns>
        /// Returns pairing mode status.
        /// </returns>
        public async Task<bool> IsInPairingModeAsync()
        {
            return await _master.IsInPairingModeAsync();
        }

        /// <summary>
        /// Gets flag about whether parameters can be configured.
        /// </summary>
        /// <returns>Returns a status flag.</returns>
        public async Task<bool> IsConfigurableAsync()
        {
            return await _master.IsConfigurableAsync();
        }

        /// <summary>
        /// Sets speed-dial number for one-key speed dialing.
        /// </summary>
        /// <param name="number">Number - valid telephone number.</param>
        public async Task SetSpeedDialNumberAsync(string number)
        {
            // The number is not checked in this class, so null, empty or malformed values reach
            // the master unchanged. Any validation happens there.
            await _master.SetSpeedDialNumberAsync(number);
        }

        /// <summary>
        /// Gets speed-dial number.
        /// </summary>
        /// <returns>Returns current speed dial number from Relay Streamer.</returns>
        public async Task<string> GetSpeedDialNumberAsync()
        {
            return await _master.GetSpeedDialNumberAsync();
        }

        /// <summary>
        /// Sets alert mode for incoming calls.
        /// </summary>
        /// <param name="alertMode">Alert mode to set.</param>
        public async Task SetAlertModeAsync(AlertMode alertMode)
        {
            // This change, like the other setters, is not persisted until SaveConfigAsync is
            // called.
            await _master.SetAlertModeAsync(alertMode);
        }

        /// <summary>
        /// Gets the assigned alert mode for incoming calls.
        /// </summary>
        /// <returns>Returns current alert mode.</returns>
        public async Task<AlertMode> GetAlertModeAsync()
        {
            return await _master.GetAlertModeAsync();
        }

        /// <summary>
        /// Sets voice alert level.
        /// </summary>
        /// <param name="alertLevel">Alert level to set.</param>
        public async Task SetVoiceAlertLevelAsync(VoiceAlertLevel alertLevel)
        {
            await _master.SetVoiceAlertLevelAsync(alertLevel);
        }

        /// <summary>
        /// Gets voice alert level.
        /// </summary>
        /// <returns>Returns current voice level.</returns>
        public async Task<VoiceAlertLevel> GetVoiceAlertLevelAsync()
        {
            return await _master.GetVoiceAlertLevelAsync();
        }

        /// <summary>
        /// Sets alert language.
        /// </summary>
        /// <param name="language">Alert language to set.</param>
        public async Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language)
        {
            await _master.SetVoiceAlertLanguageAsync(language);
        }

        /// <summary>
        /// Gets assigned voice alert language.
        /// </summary>
        /// <returns>Returns current alert language.</returns>
        public async Task<VoiceAlertLanguage> GetVoiceAlertLanguageAsync()
        {
            return await _master.GetVoiceAlertLanguageAsync();
        }

        /// <summary>
        /// Enables call speaking.
        /// </summary>
        /// <param name="enable">If set to "true" incoming number/name will be spoken.</param>
        public async Task EnableCallerIdAsync(bool enable)
        {
            await _master.EnableCallerIdAsync(enable);
        }

        /// <summary>
        /// Gets flag about caller ID is enabled.
        /// </summary>
        /// <returns>Returns caller ID enable status.</returns>
        public async Task<bool> IsCallerIdEnabledAsync()
        {
            return await _master.IsCallerIdEnabledAsync();
        }

        /// <summary>
        /// Assigns one of dialing function to an eligible streamer key.
        /// </summary>
        /// <param name="function">One of dialing functions.</param>
        /// <param name="button">Valid Streamer button id.</param>
        public async Task AssignDialFunctionToButtonAsync(DialingFunction function, StreamerButton button)
        {
            // Neither the function nor the button is checked for eligibility here. Rejecting a
            // button that cannot take a dialing function is left to the master.
            await _master.AssignDialFunctionToButtonAsync(function, button);
        }

        /// <summary>
        /// Gets dial function for concrete button.
        /// </summary>
        /// <param name="button">Valid Streamer button id.</param>
        /// <returns>Returns function assigned to queried key.</returns>
        public async Task<DialingFunction> GetDialFunctionForButtonAsync(StreamerButton button)
        {
            return await _master.GetDialFunctionForButtonAsync(button);
        }

        /// <summary>
        /// Assigns one of during-call functions to an eligible streamer key.
        /// </summary>
        /// <param name="function">One of during-call functions.</param>
        /// <param name="button">Valid Streamer button id.</param>
        public async Task AssignDuringCallFunctionToButtonAsync(DuringCallFunction function, StreamerButton button)
        {
            // As with dial functions, any pairing of function and button is forwarded as given.
            await _master.AssignDuringCallFunctionToButtonAsync(function, button);
        }

        /// <summary>
        /// Gets during-call function for concrete button.
        /// </summary>
        /// <param name="button">Valid Streamer button id.</param>
        /// <returns>Returns function assigned to queried key.</returns>
        public async Task<DuringCallFunction> GetDuringCallFunctionForButtonAsync(StreamerButton button)
        {
            return await _master.GetDuringCallFunctionForButtonAsync(button);
        }

        /// <summary>
        /// Saves Streamer configuration on it.
        /// </summary>
        /// <remarks>
        /// By default the changed configuration is not automatically saved on Streamer. That is so becaused it may be costly in terms of time.
        /// It is developer's responsibility to explicitly save it at the end to do not loose changes after Streamer restart.
        /// </remarks>
        public async Task SaveConfigAsync()
        {
            // Call this after the setters whose changes must survive a Streamer restart. A single
            // call at the end covers all preceding changes, so there is no need to save after each
            // one.
            await _master.SaveConfigAsync();
        }

        /// <summary>
        /// Returns flag about whether keys are locked.
        /// </summary>
        /// <returns>Key-locking status.</returns>
        public async Task<bool> AreKeysLockedAsync()
        {
            return await _master.AreKeysLockedAsync();
        }

        /// <summary>
        /// Locks or unlocks Streamer keys.
        /// </summary>
        /// <param name="lockKeys">If set to "true", keys are locked, otherwise unlocked.</param>
        public async Task LockKeysAsync(bool lockKeys)
        {
            await _master.LockKeysAsync(lockKeys);
        }

        /// <summary>
        /// Occurs when one of Streamer everyday keys gets pressed by user.
        /// </summary>
        /// <remarks>
        /// Subscriber can check for normal or long key press and take appropriate action regarding it (optional).
        /// </remarks>
        public event EventHandler<EventArgs<KeyAction>> KeyActionOccurred;
        #endregion


        #region Internal methods
        /// <summary>
        /// Registers for events from Master.
        /// </summary>
        private void RegisterForEvents()
        {
            // Subscribe to Master events which are then converted to extension events
            ((IRelayStreamerMasterCallbacksExtension1)_master).KeyActionOccurred +=
                (s, e) => KeyActionOccurred.Notify(this, e);
        }
        #endregion
    }
}
