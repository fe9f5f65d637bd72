/*
 * Exposes the extension-1 operations of a relay streamer master by forwarding each call to a
 * wrapped IRelayStreamerMaster and awaiting its result. It also re-raises the master's
 * KeyActionOccurred event as its own, with itself as the sender. The constructor stores the master
 * and subscribes to its event, so events are forwarded from construction onward. The master must
 * also implement IRelayStreamerMasterCallbacksExtension1, or the cast in RegisterForEvents throws
 * InvalidCastException and construction fails.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1
{
    /// <summary>
    /// Adapter that holds no state of its own beyond the master reference, so every query reflects
    /// whatever the master returns at call time.
    /// </summary>
    internal sealed class RelayStreamerMasterBasedExtension1
        : IRelayStreamerMasterExtension1, IRelayStreamerMasterCallbacksExtension1
    {
        #region Private members

        /// <summary>
        /// Target of every forwarded call and source of key action events; assigned once in the
        /// constructor and never replaced.
        /// </summary>
        private readonly IRelayStreamerMaster _master;

        #endregion

        #region Constructor

        /// <summary>
        /// The field is assigned before RegisterForEvents runs because that method reads _master;
        /// reversing the two steps would subscribe through an unassigned reference.
        /// </summary>
        public RelayStreamerMasterBasedExtension1(IRelayStreamerMaster master)
        {
            _master = master.ArgumentNotNull("master");

            RegisterForEvents();
        }

        #endregion

        #region IRelayStreamerMasterExtension1 implementation

        /// <summary>
        /// Each forwarding method awaits the master's task, so any exception the master raises
        /// surfaces unchanged to the caller of this method.
        /// </summary>
        public async Task<bool> IsNeckloopPluggedAsync()
        {
            return await _master.IsNeckloopPluggedAsync();
        }

        public async Task<bool> IsRcFunctionEnabledAsync()
        {
            return await _master.IsRcFunctionEnabledAsync();
        }

        /// <summary>
        /// The blob info and the blob are returned exactly as the master produced them, with no
        /// transformation or checks here.
        /// </summary>
        public async Task<byte[]> GetFittingBlobInfoAsync()
        {
            return await _master.GetFittingBlobInfoAsync();
        }

        public async Task<byte[]> GetFittingBlobAsync()
        {
            return await _master.GetFittingBlobAsync();
        }

        public async Task StartPairingModeAsync()
        {
            await _master.StartPairingModeAsync();
        }

        public async Task<bool> IsInPairingModeAsync()
        {
            return await _master.IsInPairingModeAsync();
        }

        public async Task<bool> IsConfigurableAsync()
        {
            return await _master.IsConfigurableAsync();
        }

        /// <summary>
        /// The number goes to the master without any validation in this class, so any format rules
        /// are the master's to enforce.
        /// </summary>
        public async Task SetSpeedDialNumberAsync(string number)
        {
            await _master.SetSpeedDialNumberAsync(number);
        }

        public async Task<string> GetSpeedDialNumberAsync()
        {
            return await _master.GetSpeedDialNumberAsync();
        }

        public async Task SetAlertModeAsync(AlertMode alertMode)
        {
            await _master.SetAlertModeAsync(alertMode);
        }

        public async Task<AlertMode> GetAlertModeAsync()
        {
            return await _master.GetAlertModeAsync();
        }

        public async Task SetVoiceAlertLevelAsync(VoiceAlertLevel alertLevel)
        {
            await _master.SetVoiceAlertLevelAsync(alertLevel);
        }

        public async Task<VoiceAlertLevel> GetVoiceAlertLevelAsync()
        {
            return await _master.GetVoiceAlertLevelAsync();
        }

        public async Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language)
        {
            await _master.SetVoiceAlertLanguageAsync(language);
        }

        public async Task<VoiceAlertLanguage> GetVoiceAlertLanguageAsync()
        {
            return await _master.GetVoiceAlertLanguageAsync();
        }

        public async Task EnableCallerIdAsync(bool enable)
        {
            await _master.EnableCallerIdAsync(enable);
        }

        public async Task<bool> IsCallerIdEnabledAsync()
        {
            return await _master.IsCallerIdEnabledAsync();
        }

        /// <summary>
        /// Function and button are passed in the same order the master's method takes them; this
        /// class keeps no mapping of its own.
        /// </summary>
        public async Task AssignDialFunctionToButtonAsync(DialingFunction function, StreamerButton button)
        {
            await _master.AssignDialFunctionToButtonAsync(function, button);
        }

        public async Task<DialingFunction> GetDialFunctionForButtonAsync(StreamerButton button)
        {
            return await _master.GetDialFunctionForButtonAsync(button);
        }

        public async Task AssignDuringCallFunctionToButtonAsync(DuringCallFunction function, StreamerButton button)
        {
            await _master.AssignDuringCallFunctionToButtonAsync(function, button);
        }

        public async Task<DuringCallFunction> GetDuringCallFunctionForButtonAsync(StreamerButton button)
        {
            return await _master.GetDuringCallFunctionForButtonAsync(button);
        }

        public async Task SaveConfigAsync()
        {
            await _master.SaveConfigAsync();
        }

        public async Task<bool> AreKeysLockedAsync()
        {
            return await _master.AreKeysLockedAsync();
        }

        public async Task LockKeysAsync(bool lockKeys)
        {
            await _master.LockKeysAsync(lockKeys);
        }

        #endregion

        #region IRelayStreamerMasterCallbacksExtension1 implementation

        /// <summary>
        /// Occurs when an action for a special function key occurs.
        /// </summary>
        public event EventHandler<EventArgs<KeyAction>> KeyActionOccurred;

        #endregion

        #region Private methods

        /// <summary>
        /// The lambda replaces the sender with this adapter but passes the master's event args
        /// object through. Because the lambda captures this, the master's event keeps this instance
        /// reachable while the subscription lasts.
        /// </summary>
        private void RegisterForEvents()
        {
            // Wiring in the Master-based extension
            ((IRelayStreamerMasterCallbacksExtension1)_master).KeyActionOccurred += (s, e) => KeyActionOccurred.Notify(this, e);
        }

        #endregion
    }
}
