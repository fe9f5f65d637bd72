/*
 * Keeps a list of devices reported by the discovery service, with no two entries sharing an
 * address, and mirrors it into the observable collection that callers read. Start and Stop toggle
 * a flag, clear the list and start or stop the service. The service's found and lost events add or
 * remove entries by address. Every change goes through UpdateDiscoveredDevices, which republishes
 * the view and raises DiscoveredDevicesChanged only when the contents actually differ. Pairing
 * first drops any current connection, then pairs by the descriptor's address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Library.AccessoryBluetooth.Client;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    public sealed class Discovery : IDiscovery
    {
        /// <summary>
        /// Working list that callbacks change in place; afterwards it is compared with the public
        /// view to detect a real change.
        /// </summary>
        private readonly List<DeviceDescriptor> _discoveredDevices = new List<DeviceDescriptor>();
        /// <summary>
        /// Public copy, replaced in bulk only when it no longer matches _discoveredDevices.
        /// </summary>
        private readonly BulkObservableCollection<IDeviceDescriptor> _discoveredDevicesView = new BulkObservableCollection<IDeviceDescriptor>();
        private readonly IDiscoveryService _discoveryService;
        private readonly IDevicePairing _pairingService;
        private readonly IDeviceConnection _deviceConnection;
        /// <summary>
        /// Makes repeated Start or Stop calls no-ops until the opposite call is made.
        /// </summary>
        private bool _discovering;

        public Discovery(IDiscoveryService discoveryService, IDevicePairing pairingService, IDeviceConnection deviceConnection)
        {
            _discoveryService = Guard.ArgumentNotNull(discoveryService, "discoveryService");
            _pairingService = Guard.ArgumentNotNull(pairingService, "pairingService");
            _deviceConnection = Guard.ArgumentNotNull(deviceConnection, "deviceConnection");

            _discoveryService.DeviceDiscovered += OnDeviceDiscovered;
            _discoveryService.DeviceLost += OnDeviceLost;
        }

        public IReadOnlyObservableCollection<IDeviceDescriptor> DiscoveredDevices
        {
            get { return _discoveredDevicesView; }
        }

        public event EventHandler DiscoveredDevicesChanged;

        public void Start()
        {
            if (!_discovering)
            {
                // Any current connection is dropped before a new discovery session begins.
                Disconnect();
                _discovering = true;

                // Entries from an earlier session are cleared before the service starts; if the
                // list is already empty, the view matches and no change event fires.
                UpdateDiscoveredDevices(l => l.Clear());

                _discoveryService.Start();
            }
        }

        public void Stop()
        {
            if (_discovering)
            {
                _discovering = false;

                _discoveryService.Stop();

                // The list is cleared after the service stops; the change event fires only if the
                // view still held entries.
                UpdateDiscoveredDevices(l => l.Clear());
            }
        }

        public async Task<bool> PairAsync(IDeviceDescriptor deviceDescriptor, CancellationToken cancellationToken)
        {
            // The disconnect happens even if the descriptor is then rejected below.
            Disconnect();

            // Throws ArgumentException before any pairing request when the descriptor isn't an
            // IAccessoryDeviceDescriptor.
            var accessoryDeviceDescriptor = GetValidDeviceDescriptor(deviceDescriptor);
            return await _pairingService.PairAsync(accessoryDeviceDescriptor.Address, cancellationToken);
        }

        private void OnDeviceDiscovered(object sender, DiscoveryEventArgs e)
        {
            var address = e.EndPoint.Id;
            var name = e.EndPoint.DisplayName;

            // Entries are keyed by address: a second report for a listed address is ignored, even
            // if it carries a different display name.
            if (!_discoveredDevices.Exists(d => d.Address == address))
            {
                LogService.Log(this, LogSeverity.Report, "Device discovered: {0} ({1})", address, name);
                UpdateDiscoveredDevices(l => l.Add(new DeviceDescriptor(name, address)));
            }
        }

        private void OnDeviceLost(object sender, DiscoveryEventArgs e)
        {
            string address = e.EndPoint.Id;
            // Removes every entry with this address; an unknown address removes nothing, so the
            // comparison below suppresses the event.
            UpdateDiscoveredDevices(devices => devices.RemoveAll(device => device.Address == address));
        }

        private void UpdateDiscoveredDevices(Action<List<DeviceDescriptor>> callback)
        {
            Guard.ArgumentNotNull(callback, "callback");

            callback(_discoveredDevices);

            // Element-by-element comparison in order; if the callback left the contents unchanged,
            // nothing is republished or raised.
            if (_discoveredDevices.SequenceEqual(_discoveredDevicesView))
            {
                return;
            }
            _discoveredDevicesView.ReplaceCollection(_discoveredDevices);
            DiscoveredDevicesChanged.Notify(this, EventArgs.Empty);
        }

        private IAccessoryDeviceDescriptor GetValidDeviceDescriptor(IDeviceDescriptor deviceDescriptor)
        {
            // A null descriptor also fails this cast, so it gets the same ArgumentException.
            var accessoryDeviceDescriptor = deviceDescriptor as IAccessoryDeviceDescriptor;
            if (accessoryDeviceDescriptor == null)
            {
                throw new ArgumentException("Invalid concrete type", "deviceDescriptor");
            }
            return accessoryDeviceDescriptor;
        }

        private void Disconnect()
        {
            _deviceConnection.Disconnect();
        }
    }
}
