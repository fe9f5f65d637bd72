using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.HiFeature
{
    /// <summary>
    /// Transparently retrieves the Relay from the active communication provider.
    /// Implements buffering and event translation.
    /// </summary>
    public sealed class CrosBalanceRelayProxy : RelayProxyBase<ICrosBalanceRelay>, ICrosBalanceRelay
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CrosBalanceRelayProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public CrosBalanceRelayProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.RelayProvider.CrosRelayProvider.CrosBalanceRelay)
        {
        }

        /// <summary>
        /// Sets the balance.
        /// </summary>
        /// <param name="balancePosition">The balance position.</param>
        /// <returns></returns>
        public Task SetBalancePositionAsync(byte balancePosition)
        {
            // The byte is forwarded without range checks. Valid positions are enforced by the
            // relay, if at all.
            return Subject.SetBalancePositionAsync(balancePosition);
        }

        #region IRelay mapping

        /// <summary>
        /// Gets the status of the proxied Getter.
        /// </summary>
        RelayStatus IRelay.Status
        {
            // The IRelay status is the proxy's own status from the base class.
            get { return Status; }
        }

        /// <summary>
        /// Occurs when the status of the Getter has changed.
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
