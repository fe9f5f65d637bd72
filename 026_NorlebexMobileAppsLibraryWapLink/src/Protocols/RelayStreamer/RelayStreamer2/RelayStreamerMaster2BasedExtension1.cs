/*
 * Exposes a relay streamer master through the extension interfaces by forwarding each call to a
 * wrapped IRelayStreamerMaster2 and relaying its key-action event. Every async method awaits the
 * master method of the same name with the same arguments and returns its result unchanged, so an
 * exception the master's task faults with is rethrown to the caller by the await. The constructor
 * stores the master and then subscribes to its event, so key actions are relayed from the moment
 * construction finishes.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types;
using DialingFunction = Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types.DialingFunction;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2
{
    internal sealed class RelayStreamerMaster2BasedExtension1 : IRelayStreamerMasterExtension1, IRelayStreamerMasterCallbacksExtension1
    {
        /// <summary>
        /// The single wrapped master; every method and the event relay go through it, and it is
        /// never reassigned after construction.
        /// </summary>
        private readonly IRelayStreamerMaster2 _master;

        public RelayStreamerMaster2BasedExtension1(IRelayStreamerMaster2 master)
        {
            // The argument passes through Guard.ArgumentNotNull before it is stored, so that check
            // runs before RegisterForEvents reads the field.
            _master = Guard.ArgumentNotNull(master, "master");

            // Must run after the field is assigned, because the subscription reads _master.
            RegisterForEvents();
        }       

        public async Task<bool> IsNeckloopPluggedAsync()
        {
            return await _master.IsNeckloopPluggedAsync();
        }

        public async Task<bool> IsRcFunctionEnabledAsync()
        {
            return await _master.IsRcFunctionEnabledAsync();
        }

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
        /// The number is passed on as given, with no formatting or validation in this class.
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
        /// Assignments are forwarded per call, and the matching Get method asks the master again
        /// rather than reading anything held in this class.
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

        /// <summary>
        /// Raised with this wrapper as sender and the master's event args passed through unchanged.
        /// </summary>
        public event EventHandler<EventArgs<KeyAction>> KeyActionOccurred;

        /// <summary>
        /// The cast to IRelayStreamerMasterCallbacksExtension1 throws InvalidCastException if the
        /// master does not implement that interface, and since this runs in the constructor,
        /// construction then fails. The lambda keeps a reference to this wrapper in the master's
        /// event for as long as the subscription stays.
        /// </summary>
        private void RegisterForEvents()
        {
            ((IRelayStreamerMasterCallbacksExtension1) _master).KeyActionOccurred +=
                (s, e) => KeyActionOccurred.Notify(this, e);
        }
    }
}
