/*
 * Creates configuration modifiers for a streamer product and, when the relay is connected, fills
 * in their values in the background. CreateModifier returns the modifier at once and starts
 * InitializeModifierValues without awaiting it. That method reads each setting through the relay
 * one after another, then reads the dialing and during-call functions for every supported button.
 * It finally passes everything to UpdateModifierState in a single call, so callers may see the
 * modifier before its values arrive.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog;
using Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories.Single
{
    public sealed partial class StreamerConfigurationModifierFactory :
        ISingleStreamerModifierFactory<IStreamerConfigurationModifier>
    {
        private readonly IStreamerConfigurationRelay _relay;

        public StreamerConfigurationModifierFactory(IStreamerConfigurationRelay relay)
        {
            _relay = Guard.ArgumentNotNull(relay, "relay");
        }

        public IStreamerConfigurationModifier CreateModifier(IStreamerProductInfo streamerProductInfo)
        {
            var modifier = new StreamerConfigurationModifier(_relay, streamerProductInfo);

            // When the relay is not connected no read is started, so the modifier keeps whatever
            // values its constructor gave it.
            if (_relay.Status == RelayStatus.Connected) {
                var initializationTask = InitializeModifierValues(modifier, streamerProductInfo);
                // The task is not awaited. This continuation runs only if the task faults and logs
                // the flattened aggregate exception, so a failed read never reaches the caller.
                initializationTask.ContinueWith(t =>
                        LogService.Log(this, LogSeverity.Error, "Error occurred during initialization: {0}", t.Exception.Flatten()),
                    TaskContinuationOptions.OnlyOnFaulted);
            }

            return modifier;
        }

        public IStreamerConfigurationModifier NullStreamerModifier
        {
            get { return StreamerConfigurationModifier.NullInstance; }
        }

        public Type StreamerModifierType
        {
            get { return typeof (IStreamerConfigurationModifier); }
        }

        async Task InitializeModifierValues(StreamerConfigurationModifier modifier, IStreamerProductInfo productInfo)
        {
            var alertTone = await GetAlertTone(productInfo);
            var alertMode = await GetAlertMode(productInfo);
            var voiceAlertLevel = await GetVoiceAlertLevel(productInfo);
            var voiceAlertLanguage = await GetVoiceAlertLanguage(productInfo);
            var isCallerIdEnabled = await GetIsCallerIdEnabled(productInfo);
            var isPhoneNumberEnabled = await GetIsPhoneNumberEnabled(productInfo);
            var dialingFunctions = new Dictionary<StreamerButton, DialingFunction>();
            var duringCallingFunctions = new Dictionary<StreamerButton, DuringCallFunction>();

            // The awaits run one at a time, so the reads for one button start only after both
            // reads for the previous button finish; a repeated button overwrites its earlier
            // entry.
            foreach (var streamerButton in productInfo.SupportedButtons) {
                dialingFunctions[streamerButton] = await GetDialingFunction(productInfo, streamerButton);
                duringCallingFunctions[streamerButton] = await GetDuringCallingFunction(productInfo, streamerButton);
            }

            modifier.UpdateModifierState(
                alertTone,
                alertMode,
                voiceAlertLevel,
                voiceAlertLanguage,
                isCallerIdEnabled,
                isPhoneNumberEnabled,
                dialingFunctions,
                duringCallingFunctions);
        }
    }
}
