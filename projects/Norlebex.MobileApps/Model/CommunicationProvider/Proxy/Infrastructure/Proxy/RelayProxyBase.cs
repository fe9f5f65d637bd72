using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using System;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy
{
    /// <summary>
    /// Base class for creating proxies for <see cref="IRelay"/>.
    /// </summary>
    public abstract class RelayProxyBase<TRelay> : ProxyBase<TRelay> where TRelay : class, IRelay
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RelayProxyBase{TRelay}"/> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        /// <param name="relayFromProviderFunc">The relay from provider function.</param>
        protected RelayProxyBase(IActiveCommunicationProvider communicationProviderManager,
            Func<ICommunicationProvider, TRelay> relayFromProviderFunc)
            : base(communicationProviderManager, relayFromProviderFunc)
        {
            // Status events from whichever relay is active are forwarded, so a modifier holding
            // this proxy survives provider switches without resubscribing.
            ProxyEvent<EventArgs<RelayStatus>>(h => Subject.StatusChanged += h, h => Subject.StatusChanged -= h, OnStatusChanged);
        }

        /// <summary>
        /// Gets the status of the relay.
        /// </summary>
        public RelayStatus Status 
        {
            // Read from the current subject on each access, not cached.
            get { return Subject.Status; }
        }

        /// <summary>
        /// Gets called when the value of <see cref="Status" /> has changed.
        /// </summary>
        public event EventHandler<EventArgs<RelayStatus>> StatusChanged;

        private void OnStatusChanged(object sender, EventArgs<RelayStatus> e)
        {
            StatusChanged.Notify(this, e);
        }
    }
}
