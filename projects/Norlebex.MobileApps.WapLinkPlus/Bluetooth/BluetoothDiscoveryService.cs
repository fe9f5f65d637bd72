using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;

using Norlebex.MobileApps.Core.Threading;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth
{
    /// <summary>
    /// This service scans for wearable bluetooth devices and triggers
    /// an event when it finds one. The devices might already have
    /// a connection and might not be ready for communication.
    /// </summary>
    public sealed class BluetoothDiscoveryService: IDiscoveryService
    {
        #region Constants

        /// <summary>
        ///     Identity comparer for device end point so that they can be used as dictionary keys.
        /// </summary>
        private sealed class DeviceEndPointIdEqualityComparer:IEqualityComparer<DeviceEndPoint>
        {
            /// <summary>
            /// Endpoints count as the same device when their Id matches, so separate instances of
            /// one device share a dictionary entry.
            /// </summary>
            public bool Equals(DeviceEndPoint x, DeviceEndPoint y)
            {
                return x.Id == y.Id;
            }

            public int GetHashCode(DeviceEndPoint obj)
            {
                return obj.Id.GetHashCode();
            }
        }

        #endregion

        #region Fields

        private readonly IBluetoothDiscoveryService _discoveryService;

        /// <summary>
        /// Last time each device was seen, keyed by endpoint Id.
        /// </summary>
        private readonly Dictionary<DeviceEndPoint, DateTime>   _discoveredDevices =
            new Dictionary<DeviceEndPoint, DateTime>(new DeviceEndPointIdEqualityComparer());

        private readonly BackgroundTask _connectionWatcherTask;

        /// <summary>
        /// Whether discovery is active, i.e., Start() has been called and Stop() has not been called since.
        /// </summary>
        private bool _discovering;

        #endregion

        #region Constructors

        public BluetoothDiscoveryService(IBluetoothDiscoveryService discoveryService)
        {
            _discoveryService = Guard.ArgumentNotNull(discoveryService, "discoveryService");
            _connectionWatcherTask = new BackgroundTask(ExpireDiscoveredDevicesAsync);
            _discoveryService.DeviceDiscovered += HandleDeviceDiscovered;
        }

        #endregion

        #region Events

        public event EventHandler<DiscoveryEventArgs> DeviceDiscovered;

        public event EventHandler<DiscoveryEventArgs> DeviceLost;

        #endregion

        #region Public Methods of BluetoothDiscoveryService

        public void Start()
        {
            // Set before the scanner starts so its first sightings are not dropped.
            _discovering = true;
            _connectionWatcherTask.Start();
            _discoveryService.Start();
        }

        public void Stop()
        {
            // Cleared first so sightings that still arrive while the scanner winds down are
            // ignored.
            _discovering = false;
            _discoveryService.Stop();
            _connectionWatcherTask.Stop();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reacts on discovered devices by raising the DeviceDiscovered event for new devices.
        /// </summary>
        private void HandleDeviceDiscovered(object sender, DiscoveryEventArgs e)
        {
            bool isNewDevice = false;

            // Be aware that this might also be called after Stop() as Stop does not kill the internal discovery service that fast.
            // -> Do not listen to the discovery service event after stop and ignore the scanning
            if (_discovering)
            {
                lock (_discoveredDevices)
                {
                    if (!_discoveredDevices.ContainsKey(e.EndPoint))
                    {
                        _discoveredDevices.Add(e.EndPoint, DateTime.Now);
                        isNewDevice = true;
                    }
                    else
                    {
                        // Refreshing the time keeps a device that is still seen from expiring.
                        _discoveredDevices[e.EndPoint] = DateTime.Now;
                    }
                }
            }

            // Raised outside the lock, and only once per device until it expires or watching
            // stops.
            if (isNewDevice)
            {
                DeviceDiscovered.Notify(this, new DiscoveryEventArgs(e.EndPoint));
            }
        }

        /// <summary>
        /// Is executed in a background thread and removes entries from the discovered devices.
        /// </summary>
        private async Task ExpireDiscoveredDevicesAsync(System.Threading.CancellationToken cancellationToken)
        {
            try
            {
                while (true)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    var expiredKeys = new List<DeviceEndPoint>();
                    lock (_discoveredDevices)
                    {
                        foreach (var device in _discoveredDevices)
                        {
                            // Example: a device seen at t=0 with a 12 s timeout is removed on the
                            // first pass after t=12 s. Passes run every 12 s, so loss is reported
                            // up to about 24 s after the last sighting.
                            if (device.Value < DateTime.Now - ConnectionParameters.DiscoveryTimeout)
                            {
                                expiredKeys.Add(device.Key);
                            }
                        }
                        foreach (var key in expiredKeys)
                        {
                            _discoveredDevices.Remove(key);
                        }
                    }

                    // notify about lost devices outside the lock
                    foreach (var key in expiredKeys)
                    {
                        DeviceLost.Notify(this, new DiscoveryEventArgs(key));
                    }

                    // Cancellation makes this delay or the check above throw, which is the only
                    // way out of the loop.
                    await Task.Delay(ConnectionParameters.DiscoveryTimeout, cancellationToken);
                }
            }
            finally
            {
                // Forgets every device without raising DeviceLost, so after a restart each is
                // reported as new again.
                _discoveredDevices.Clear();
            }
        }

        #endregion
    }
}
