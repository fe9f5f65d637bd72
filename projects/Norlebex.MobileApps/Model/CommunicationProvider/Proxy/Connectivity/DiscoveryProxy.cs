using System;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using System.Threading.Tasks;
using System.Threading;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Connectivity
{
    /// <summary>
    ///     Represents a proxy object for the <see cref="IDiscovery" />.
    /// </summary>
    public sealed class DiscoveryProxy : ProxyBase<IDiscovery>, IDiscovery
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="DiscoveryProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public DiscoveryProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.ConnectivityProvider.Discovery)
        {
            // The subscribe action adds OnDiscoveredDevicesChanged directly and ignores h, while
            // unsubscribe removes h; both name the same handler, so moving between providers stays
            // balanced.
            ProxyEvent(h =>
                {
                    Subject.DiscoveredDevicesChanged += OnDiscoveredDevicesChanged;
                }, h => Subject.DiscoveredDevicesChanged -= h, OnDiscoveredDevicesChanged);
        }

        /// <summary>
        ///     Gets the device descriptors found during the discovery.
        /// </summary>
        /// <value><c>null</c> discovery has not ever started; empty discovery has found no devices; otherwise, list of filters.</value>
        public IReadOnlyObservableCollection<IDeviceDescriptor> DiscoveredDevices
        {
            // Read from the current subject on every access; the returned collection can therefore
            // differ after a provider switch.
            get { return Subject.DiscoveredDevices; }
        }

        /// <summary>
        ///     Occurs when the discovered devices have changed.
        /// </summary>
        public event EventHandler DiscoveredDevicesChanged;

        /// <summary>
        ///     Starts discovery mechanism that searches for devices currently present in the list.
        /// </summary>
        public void Start()
        {
            Subject.Start();
        }

        /// <summary>
        ///     Stops the previously started discovery mechanism.
        /// </summary>
        public void Stop()
        {
            Subject.Stop();
        }

        /// <summary>Attempts to pair with the device.</summary>
        /// <param name="deviceDescriptor">The device descriptor of the device.</param>
        /// <returns>Task which will return <c>true</c> if the device can be paired; otherwise, <c>false</c>.</returns>
        public Task<bool> PairAsync(IDeviceDescriptor deviceDescriptor, CancellationToken cancellationToken)
        {
            // The cancellation token is passed straight through to the active provider.
            return Subject.PairAsync(deviceDescriptor, cancellationToken);
        }

        private void OnDiscoveredDevicesChanged(object sender, EventArgs e)
        {
            // Re-raised with the proxy as sender, so listeners do not depend on the provider
            // instance.
            DiscoveredDevicesChanged.Notify(this, e);
        }
    }
}
