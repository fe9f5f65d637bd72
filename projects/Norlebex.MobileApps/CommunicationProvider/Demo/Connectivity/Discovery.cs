/*
 * Simulates device discovery from demo data. The constructor takes the first discovery profile,
 * converts its device descriptions into descriptors and loads them into the observable
 * DiscoveredDevices collection. Start and Stop only log, and PairAsync reports success at once.
 * Unlike DeviceDescriptorProvider, the profile here is chosen by position, not by its IsDefault
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Connectivity
{
    public sealed class Discovery : IDiscovery
    {
        private readonly BulkObservableCollection<IDeviceDescriptor> _discoveredDevices = new BulkObservableCollection<IDeviceDescriptor>();
        private readonly IDemoDataProvider _dataProvider;
        /// <summary>
        /// The profile whose devices are currently listed. Only UpdateDiscoveryProfile sets it.
        /// </summary>
        private IDiscoveryProfile _currentDiscoveryProfile;

        public event EventHandler DiscoveredDevicesChanged;

        public Discovery(IDemoDataProvider dataProvider)
        {
            _dataProvider = Guard.ArgumentNotNull(dataProvider, "dataProvider");
            // Runs inside the constructor, so DiscoveredDevicesChanged is raised before any
            // handler can be attached.
            UpdateDiscoveryProfile();
        }

        public IReadOnlyObservableCollection<IDeviceDescriptor> DiscoveredDevices
        { 
            get
            {
                this.LogDemoAction();
                return _discoveredDevices;
            }
        }

        public void Start()
        {
            this.LogDemoAction();
        }

        public void Stop()
        {
            this.LogDemoAction();
        }

        public Task<bool> PairAsync(IDeviceDescriptor deviceDescriptor, CancellationToken cancellationToken)
        {
            // The descriptor and the token are ignored, and the returned task has already
            // completed with true.
            return CompletedTaskFactory.CreateCompletedTask(true);
        }

        private void EnsureDiscoveryDescriptionExists()
        {
            // Gives a descriptive error before First() would throw its own
            // InvalidOperationException on an empty sequence.
            if (!_dataProvider.DiscoveryProfiles.Any())
            {
                throw new InvalidOperationException("Expecting at least one discovery description with demo data.");
            }
        }

        private void UpdateDiscoveryProfile()
        {
            EnsureDiscoveryDescriptionExists();
            _currentDiscoveryProfile = _dataProvider.DiscoveryProfiles.First();
            IEnumerable<IDeviceDescriptor> deviceDescriptors = 
                _currentDiscoveryProfile.DiscoveredDeviceDescriptions.Select(d => d.ToDeviceDescriptor()).ToList();
            _discoveredDevices.ReplaceCollection(deviceDescriptors);
            DiscoveredDevicesChanged.Notify(this);
        }
    }
}
