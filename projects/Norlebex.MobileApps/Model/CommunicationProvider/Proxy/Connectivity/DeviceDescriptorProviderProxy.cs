/*
 * Keeps a copy of the active provider's previously connected devices in a collection owned by the
 * proxy, so consumers hold one instance across provider switches. The constructor fills it from
 * the current subject's list and subscribes to that list's changes. When the provider changes, the
 * base class first calls OnSubjectIsChanging to detach from the old list, then OnSubjectChanged to
 * attach to the new one and refill.
 */
using System.Collections.Specialized;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.Core.Collections;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Connectivity
{
    /// <summary>
    ///     Represents a proxy object for the <see cref="IDeviceDescriptorProvider" />.
    /// </summary>
    public sealed class DeviceDescriptorProviderProxy : ProxyBase<IDeviceDescriptorProvider>, IDeviceDescriptorProvider
    {
        /// <summary>
        /// Created once and never reassigned, so references handed out by
        /// PreviouslyConnectedDevices stay valid after a provider switch.
        /// </summary>
        private readonly BulkObservableCollection<IDeviceDescriptor> _previouslyConnectedDevices;

        /// <summary>
        ///     Initializes a new instance of the <see cref="DeviceDescriptorProviderProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public DeviceDescriptorProviderProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.ConnectivityProvider.DeviceDescriptorProvider)
        {
            _previouslyConnectedDevices = new BulkObservableCollection<IDeviceDescriptor>(Subject.PreviouslyConnectedDevices);

            Subject.PreviouslyConnectedDevices.CollectionChanged += OnPreviouslyConnectedDevicesCollectionChanged;
        }

        /// <summary>
        /// The collection of previously discovered devices that are currently available.
        /// </summary>
        /// <value>The previously connected devices.</value>
        public IReadOnlyObservableCollection<IDeviceDescriptor> PreviouslyConnectedDevices
        {
            get { return _previouslyConnectedDevices; }
        }

        protected override void OnSubjectIsChanging()
        {
            // Subject still refers to the old provider here, so this detaches from the old list
            // and stops it from updating this proxy.
            Subject.PreviouslyConnectedDevices.CollectionChanged -= OnPreviouslyConnectedDevicesCollectionChanged;
        }

        protected override void OnSubjectChanged()
        {
            Subject.PreviouslyConnectedDevices.CollectionChanged += OnPreviouslyConnectedDevicesCollectionChanged;
            // Refill is needed because the new list raised no change event for this proxy.
            UpdatePreviouslyConnectedDevices();
        }

        private void OnPreviouslyConnectedDevicesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The event arguments are ignored; any change leads to a full resync from the
            // subject's list.
            UpdatePreviouslyConnectedDevices();
        }

        private void UpdatePreviouslyConnectedDevices()
        {
            _previouslyConnectedDevices.ReplaceCollection(Subject.PreviouslyConnectedDevices);
        }
    }
}
