using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;
using Norlebex.MobileApps.Model.Streamer;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.Streamer
{
    /// <summary>
    /// Transparently retrieves the Notifier from the active communication provider.
    /// Implements buffering and event translation.
    /// </summary>
    public sealed class StreamerBatteryStatusRelayProxy : RelayProxyBase<IStreamerBatteryStatusRelay>, IStreamerBatteryStatusRelay
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerBatteryStatusRelayProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public StreamerBatteryStatusRelayProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.RelayProvider.StreamerRelayProvider.StreamerBatteryStatusRelay)
        {
        }

        /// <summary>
        /// Retrieves the minimum battery level.
        /// </summary>
        /// <value>
        /// The minimum battery level.
        /// </value>
        public int BatteryLevelMinimum
        {
            // Each read goes to the relay of the provider active at that moment, so the value can
            // differ after a provider switch.
            get
            {
                // No value is cached here. Callers that depend on the range should read it again
                // rather than keep an earlier result.
                return Subject.BatteryLevelMinimum;
            }
        }

        /// <summary>
        /// This has the same behaviour as BatteryLevelMinimum: it is read from the current relay on
        /// every access.
        /// </summary>
        public int BatteryLevelMaximum
        {
            get { return Subject.BatteryLevelMaximum; }
        }

        /// <summary>
        /// The returned task belongs to the relay that was current at call time. A later provider
        /// switch does not redirect it.
        /// </summary>
        public Task<BatteryStatus> GetBatteryStatusAsync()
        {
            return Subject.GetBatteryStatusAsync();
        }

        #region IRelay mapping

        /// <summary>
        /// Gets the status of the proxied relay.
        /// </summary>
        RelayStatus IRelay.Status
        {
            // The IRelay status is the proxy's own status from the base class.
            get { return Status; }
        }

        /// <summary>
        /// Occurs when the status of the relay has changed.
        /// </summary>
        event EventHandler<EventArgs<RelayStatus>> IRelay.StatusChanged
        {
            // Handlers are stored on the proxy's base event, so they survive changes of the active
            // provider.
            add
            {
                StatusChanged += value;
            }
            // Removal uses the same base event that add used.
            remove
            {
                StatusChanged -= value;
            }
        }
        #endregion IRelay mapping
    }
}
