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
    public sealed class CrosMuteRelayProxy : RelayProxyBase<ICrosMuteRelay>, ICrosMuteRelay
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CrosMuteRelayProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public CrosMuteRelayProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.RelayProvider.CrosRelayProvider.CrosMuteRelay)
        {
        }

        /// <summary>
        /// Mutes the hi.
        /// </summary>
        /// <returns></returns>
        public Task MuteHiAsync()
        {
            // MuteHiAsync and MuteCrosAsync are separate calls with no unmute counterpart here.
            // Both forward to the relay current at call time.
            return Subject.MuteHiAsync();
        }

        /// <summary>
        /// Mutes the cros.
        /// </summary>
        /// <returns></returns>
        public Task MuteCrosAsync()
        {
            // This is forwarded unchanged to the current relay.
            return Subject.MuteCrosAsync();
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
