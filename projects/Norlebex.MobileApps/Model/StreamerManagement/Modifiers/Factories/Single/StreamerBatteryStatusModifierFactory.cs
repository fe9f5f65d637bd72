/*
 * Creates the battery status modifier for a streamer, bound to the battery status relay. When the
 * relay is connected at creation time, it starts reading the current battery status in the
 * background. Any error from that read is logged rather than raised. The modifier is returned at
 * once, so callers may see it before the first status has been declared. When the relay is not
 * connected, no read is made and the modifier keeps its initial state.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.ProductCatalog;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories.Single
{
    public sealed class StreamerBatteryStatusModifierFactory : ISingleStreamerModifierFactory<IStreamerBatteryStatusModifier>
    {
        private readonly IStreamerBatteryStatusRelay _relay;

        public StreamerBatteryStatusModifierFactory(IStreamerBatteryStatusRelay relay)
        {
            _relay = Guard.ArgumentNotNull(relay, "relay");
        }

        public IStreamerBatteryStatusModifier CreateModifier(IStreamerProductInfo streamerProductInfo)
        {
            var modifier = new StreamerBatteryStatusModifier(_relay);

            if (_relay.Status == RelayStatus.Connected)
            {
                // The task is not awaited, so CreateModifier never waits on the relay or throws
                // from the read.
                var task = InitializeModifierValues(modifier);

                // These options together run the continuation only when the task faults. A
                // cancelled read is not logged.
                task.ContinueWith(t =>
                    LogService.Log(this, LogSeverity.Error, "Error occurred during initialization: {0}", t.Exception.Flatten(), default(CallerInformationSeparator), "CreateModifier"),
                    TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.OnlyOnFaulted);
            }

            return modifier;
        }

        public IStreamerBatteryStatusModifier NullStreamerModifier => StreamerBatteryStatusModifier.NullInstance;

        public Type StreamerModifierType => typeof(IStreamerBatteryStatusModifier);

        /// <summary>
        /// The status is declared only after the relay call succeeds. A failed call leaves the
        /// modifier unchanged.
        /// </summary>
        private async Task InitializeModifierValues(StreamerBatteryStatusModifier modifier)
        {
            var batteryStatus = await _relay.GetBatteryStatusAsync();

            modifier.DeclareBatteryStatus(batteryStatus);
        }
    }
}
