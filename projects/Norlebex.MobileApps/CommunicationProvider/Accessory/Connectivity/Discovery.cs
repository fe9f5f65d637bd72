/*
 * Tracks nearby devices reported by a discovery service and offers pairing with one of them. The
 * service's found and lost events, plus Start and Stop, all edit a private list only through
 * UpdateDiscoveredDevices. That method copies the list into the public view and raises
 * DiscoveredDevicesChanged, but only when the contents actually differ. Start and PairAsync first
 * drop the current device connection before scanning or pairing. Devices are keyed by address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    /// <summary>
    /// Provides methods to discover and manage devices.
    /// </summary>
    /// <remarks>
    /// All changes to <see cref="DiscoveredDevices"/> are propagated on the main thread.
    /// </remarks>
    public sealed class Discovery : IDiscovery
    {
        #region constructors + destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Discovery"/> class.
        /// </summary>
        /// <param name="discoveryService">Device discovery service</param>
        /// <param name="pairingService">Device pairing service</param>
        /// <param name="deviceConnection">Device connection</param>
        public Discovery(IDiscoveryService discoveryService, IDevicePairing pairingService, IDeviceConnection deviceConnection)
        {
            _discoveryService = Guard.ArgumentNotNull(discoveryService, "discoveryService");
            _pairingService = Guard.ArgumentNotNull(pairingService, "pairingService");
            _deviceConnection = Guard.ArgumentNotNull(deviceConnection, "deviceConnection");

            // Both handlers stay attached for the object's lifetime and change the list only
            // through UpdateDiscoveredDevices, so the view and the change event stay in step with
            // the list.
            _discoveryService.DeviceDiscovered += OnDeviceDiscovered;
            _discoveryService.DeviceLost += OnDeviceLost;
        }

        #endregion

        #region public/external methods

        /// <summary>
        /// Gets the discovered devices.
        /// </summary>
        /// <remarks>
        /// All changes are propagated on the main thread.
        /// </remarks>
        public IReadOnlyObservableCollection<IDeviceDescriptor> DiscoveredDevices
        {
            get { return _discoveredDevicesView; }
        }

        public event EventHandler DiscoveredDevicesChanged;

        /// <summary>
        /// Starts device discovery.
        /// </summary>
        public void Start()
        {
            // A repeated Start returns here, so the service is not restarted and devices found so
            // far are kept.
            if (_discovering)
            {
                return;
            }

            Disconnect();

            _discovering = true;

            // Clearing before the service starts drops results from an earlier run. If the list is
            // already empty, it still equals the view, so no change event fires.
            UpdateDiscoveredDevices(l => l.Clear());

            _discoveryService.Start();
        }

        /// <summary>
        /// Stops device discovery.
        /// </summary>
        public void Stop()
        {
            if (!_discovering)
            {
                return;
            }

            _discovering = false;

            // The service is stopped before clearing, so the view ends empty. One change event
            // fires only if devices were listed.
            _discoveryService.Stop();

            UpdateDiscoveredDevices(l => l.Clear());
        }

        /// <summary>
        /// Asynchronously pairs with the specified device.
        /// </summary>
        /// <param name="deviceDescriptor">Device descriptor to pair with</param>
        /// <param name="cancellationToken">Cancellation token to cancel pairing.</param>
        /// <returns>Returns <c>true</c> if the devices could be paired.</returns>
        public async Task<bool> PairAsync(IDeviceDescriptor deviceDescriptor, CancellationToken cancellationToken)
        {
            Disconnect();

            // A descriptor that is not an IAccessoryDeviceDescriptor, including null, fails the
            // cast and throws ArgumentException. Disconnect has already run by then.
            var accessoryDeviceDescriptor = GetValidDeviceDescriptor(deviceDescriptor);

            return await _pairingService.PairAsync(accessoryDeviceDescriptor.Address, cancellationToken);
        }

        #endregion

        #region private/internal methods

        private void OnDeviceDiscovered(object sender, DiscoveryEventArgs e)
        {
            var address = e.EndPoint.Id;
            var name = e.EndPoint.DisplayName;

            // The address is the identity key. A second report for a known address is ignored, so
            // the first name seen is kept even if the display name differs.
            if (_discoveredDevices.Exists(d => d.Address == address))
            {
                return;
            }

            LogService.Log(this, LogSeverity.Info, "Device discovered: {0} ({1})", address, name);

            UpdateDiscoveredDevices(l => l.Add(new DeviceDescriptor(name, address)));
        }

        private void OnDeviceLost(object sender, DiscoveryEventArgs e)
        {
            var address = e.EndPoint.Id;

            // An unknown address removes nothing, leaving the list equal to the view, so no change
            // event is raised.
            UpdateDiscoveredDevices(devices => devices.RemoveAll(device => device.Address == address));
        }

        private void UpdateDiscoveredDevices(Action<List<DeviceDescriptor>> callback)
        {
            Guard.ArgumentNotNull(callback, "callback");

            callback(_discoveredDevices);

            // The comparison uses the descriptors' default equality, in order. For example, with
            // list [A, B] and view [A, B] nothing happens; after C is added, the list [A, B, C]
            // differs, so the view is replaced in one bulk call and one event is raised.
            if (!_discoveredDevices.SequenceEqual(_discoveredDevicesView))
            {
                _discoveredDevicesView.ReplaceCollection(_discoveredDevices);
                DiscoveredDevicesChanged.Notify(this, EventArgs.Empty);
            }
        }

        private IAccessoryDeviceDescriptor GetValidDeviceDescriptor(IDeviceDescriptor deviceDescriptor)
        {
            var validDeviceDescriptor = deviceDescriptor as IAccessoryDeviceDescriptor;
            if (validDeviceDescriptor == null)
            {
                throw new ArgumentException("Invalid concrete type", "deviceDescriptor");
            }

            return validDeviceDescriptor;
        }

        private void Disconnect()
        {
            _deviceConnection.Disconnect();
        }

        private bool _discovering;
        private readonly IDiscoveryService _discoveryService;
        private readonly IDevicePairing _pairingService;
        private readonly IDeviceConnection _deviceConnection;
        private readonly List<DeviceDescriptor> _discoveredDevices = new List<DeviceDescriptor>();
        /// <summary>
        /// Exposed read-only through DiscoveredDevices and written only by UpdateDiscoveredDevices,
        /// so it always mirrors _discoveredDevices after each update.
        /// </summary>
        private readonly BulkObservableCollection<IDeviceDescriptor> _discoveredDevicesView = new BulkObservableCollection<IDeviceDescriptor>();

        #endregion
    }
}
