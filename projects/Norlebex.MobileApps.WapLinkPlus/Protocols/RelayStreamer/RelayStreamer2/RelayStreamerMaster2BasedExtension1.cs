/*
 * Adapts an IRelayStreamerMaster2 to the extension interfaces by forwarding every call and its
 * result to the wrapped master unchanged. The constructor stores the master and then subscribes to
 * its key-action event. From then on, each key action the master raises is raised again here, with
 * this adapter as the sender.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2
{
    internal sealed class RelayStreamerMaster2BasedExtension1 : IRelayStreamerMasterExtension1, IRelayStreamerMasterCallbacksExtension1
    {
        /// <summary>
        /// The wrapped master that receives every forwarded call; it is set once, in the
        /// constructor.
        /// </summary>
        private readonly IRelayStreamerMaster2 _master;

        public RelayStreamerMaster2BasedExtension1(IRelayStreamerMaster2 master)
        {
            _master = Guard.ArgumentNotNull(master, "master");

            // Subscribing comes after _master is assigned, because RegisterForEvents reads _master
            // and would fail on an unset field.
            RegisterForEvents();
        }

        /// <summary>
        /// Each member awaits the master's task, so the master's results and exceptions reach the
        /// caller unchanged and no state is kept here.
        /// </summary>
        public async Task<bool> IsNeckloopPluggedAsync()
            => await _master.IsNeckloopPluggedAsync();

        public async Task<bool> IsRcFunctionEnabledAsync()
            => await _master.IsRcFunctionEnabledAsync();

        public async Task<byte[]> GetFittingBlobInfoAsync()
            => await _master.GetFittingBlobInfoAsync();

        public async Task<byte[]> GetFittingBlobAsync()
            => await _master.GetFittingBlobAsync();

        public async Task StartPairingModeAsync()
            => await _master.StartPairingModeAsync();

        public async Task<bool> IsInPairingModeAsync()
            => await _master.IsInPairingModeAsync();

        public async Task<bool> IsConfigurableAsync()
            => await _master.IsConfigurableAsync();

        /// <summary>
        /// The number is passed through as given; any checking of its format is left to the master.
        /// </summary>
        public async Task SetSpeedDialNumberAsync(string number)
            => await _master.SetSpeedDialNumberAsync(number);

        public async Task<string> GetSpeedDialNumberAsync()
            => await _master.GetSpeedDialNumberAsync();

        public async Task SetAlertModeAsync(AlertMode alertMode)
            => await _master.SetAlertModeAsync(alertMode);

        public async Task<AlertMode> GetAlertModeAsync()
            => await _master.GetAlertModeAsync();

        public async Task SetVoiceAlertLevelAsync(VoiceAlertLevel alertLevel)
            => await _master.SetVoiceAlertLevelAsync(alertLevel);

        public async Task<VoiceAlertLevel> GetVoiceAlertLevelAsync()
            => await _master.GetVoiceAlertLevelAsync();

        public async Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language)
            => await _master.SetVoiceAlertLanguageAsync(language);

        public async Task<VoiceAlertLanguage> GetVoiceAlertLanguageAsync()
            => await _master.GetVoiceAlertLanguageAsync();

        public async Task EnableCallerIdAsync(bool enable)
            => await _master.EnableCallerIdAsync(enable);

        public async Task<bool> IsCallerIdEnabledAsync()
            => await _master.IsCallerIdEnabledAsync();

        public async Task AssignDialFunctionToButtonAsync(DialingFunction function, StreamerButton button)
            => await _master.AssignDialFunctionToButtonAsync(function, button);

        public async Task<DialingFunction> GetDialFunctionForButtonAsync(StreamerButton button)
            => await _master.GetDialFunctionForButtonAsync(button);

        public async Task AssignDuringCallFunctionToButtonAsync(DuringCallFunction function, StreamerButton button)
            => await _master.AssignDuringCallFunctionToButtonAsync(function, button);

        public async Task<DuringCallFunction> GetDuringCallFunctionForButtonAsync(StreamerButton button)
            => await _master.GetDuringCallFunctionForButtonAsync(button);

        public async Task SaveConfigAsync()
            => await _master.SaveConfigAsync();

        public async Task<bool> AreKeysLockedAsync()
            => await _master.AreKeysLockedAsync();

        public async Task LockKeysAsync(bool lockKeys)
            => await _master.LockKeysAsync(lockKeys);

        /// <summary>
        /// Raised for each key action the master reports, passing the master's EventArgs instance
        /// on unchanged while replacing the sender with this adapter.
        /// </summary>
        public event EventHandler<EventArgs<KeyAction>> KeyActionOccurred;

        /// <summary>
        /// The cast throws InvalidCastException if the master does not also implement the callbacks
        /// interface. The lambda captures this, so the master's event keeps a reference to the
        /// adapter.
        /// </summary>
        private void RegisterForEvents()
        {
            ((IRelayStreamerMasterCallbacksExtension1)_master).KeyActionOccurred += (s, e) => KeyActionOccurred.Notify(this, e);
        }
    }
}
