using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.Streamer
{
    /// <summary>
    /// Transparently retrieves the Relay from the active communication provider.
    /// Implements buffering and event translation.
    /// </summary>
    public sealed class StreamerConnectivityRelayProxy : RelayProxyBase<IStreamerConnectivityRelay>, IStreamerConnectivityRelay
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerConnectivityRelayProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public StreamerConnectivityRelayProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.RelayProvider.StreamerRelayProvider.StreamerConnectivityRelay)
        {
        }

        /// <summary>
        /// Checks if neckloop is plugged into the device.
        /// </summary>
        /// <returns>Task &lt;bool&gt;.</returns>
        public Task<bool> IsNeckloopPluggedInAsync()
        {
            // This is forwarded to the relay of the provider active at call time. The proxy adds
            // no caching.
            return Subject.IsNeckloopPluggedInAsync();
        }

        /// <summary>
        /// Sends a beep signal to the requested device.
        /// </summary>
        /// <param name="side">The side.</param>
        /// <returns></returns>
        public Task SendBeepAsync(ActionSide side)
        {
            // The side value is passed through unchanged. Which devices beep is decided by the
            // relay.
            return Subject.SendBeepAsync(side);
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
            // Handlers are stored on the base event and survive provider switches.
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
