/*
 * Tracks the devices reported by a discovery service and publishes them as a read-only snapshot
 * through DiscoveredDevices. Each snapshot raises PropertyChanged. The constructor subscribes to
 * discovered and lost events, which add or remove entries. Start clears the list and starts the
 * service, and Stop stops the service and clears the list. The _discovering flag makes repeated
 * Start or Stop calls do nothing. PairAsync forwards to the pairing service and rewraps its
 * communication failures.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.AppService.Exceptions;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Exceptions;

namespace Norlebex.MobileApps.AppService
{
    public sealed class Discovery : IDiscovery, INotifyPropertyChanged
    {
        public Discovery(IDiscoveryService discoveryService, IDevicePairing pairingService)
        {
            // Field initializers run before this body, so the list already exists here and
            // DiscoveredDevices starts as an empty snapshot rather than null.
            UpdateDiscoveredDevices(l => l.Clear());
            _discoveryService = Guard.ArgumentNotNull(discoveryService, nameof(discoveryService));
            _pairingService = Guard.ArgumentNotNull(pairingService, nameof(pairingService));

            _discoveryService.DeviceDiscovered += HandleDeviceDiscovered;
            _discoveryService.DeviceLost += HandleDeviceLost;
        }

        public IReadOnlyList<DeviceInfo> DiscoveredDevices
        {
            get
            {
                return _discoveredDevicesView;
            }
            private set
            {
                // Each update builds a new collection, so this check passes and notifies on every
                // update, even when the contents did not change, such as clearing an empty list.
                if (!ReferenceEquals(value, _discoveredDevicesView))
                {
                    _discoveredDevicesView = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public void Start()
        {
            if (!_discovering)
            {
                _discovering = true;
                UpdateDiscoveredDevices(l => l.Clear());
                DiscoveredDevices =  new ReadOnlyCollection<DeviceInfo>(new List<DeviceInfo>(_discoveredDevices));
                _discoveryService.Start();
            }
        }

        public void Stop()
        {
            if (_discovering)
            {
                _discovering = false;
                _discoveryService.Stop();
                UpdateDiscoveredDevices(l => l.Clear());
            }
        }

        public async Task PairAsync(DeviceInfo device, CancellationToken cancellationToken)
        {
            try
            {
                await _pairingService.PairAsync(device.Id, cancellationToken);
            }
            catch (CommunicationException exception)
            {
                // Only CommunicationException is wrapped; other exception types pass through
                // unchanged.
                throw new AppServiceException("PairAsync failed", exception);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Notify(this, propertyName);
        }

        private void HandleDeviceDiscovered(object sender, DiscoveryEventArgs e)
        {
            // Contains compares this new instance against stored entries using DeviceInfo's
            // equality, so whether DisplayName affects matching depends on that type.
            var device = new DeviceInfo
            {
                Id = e.EndPoint.Id,
                DisplayName = e.EndPoint.DisplayName
            };
            // Repeated discovery of a device already listed adds nothing and raises no
            // notification.
            if (!_discoveredDevices.Contains(device))
            {
                LogService.Log(this, LogSeverity.Debug, "Device discovered: {0} ({1})", device.Id, device.DisplayName);
                UpdateDiscoveredDevices(l => l.Add(device));
            }
        }

        private void HandleDeviceLost(object sender, DiscoveryEventArgs e)
        {
            var device = new DeviceInfo
            {
                Id = e.EndPoint.Id,
                DisplayName = e.EndPoint.DisplayName
            };
            // A lost event for a device that is not listed is ignored.
            if (_discoveredDevices.Contains(device))
            {
                UpdateDiscoveredDevices(l => l.Remove(device));
            }
        }

        private void UpdateDiscoveredDevices(Action<List<DeviceInfo>> callback)
        {
            Guard.ArgumentNotNull(callback, nameof(callback));
            // The callback mutates the private list, and then a copy is wrapped read-only.
            // Consumers holding an earlier snapshot never see later changes.
            callback(_discoveredDevices);
            DiscoveredDevices = new ReadOnlyCollection<DeviceInfo>(new List<DeviceInfo>(_discoveredDevices));
        }

        /// <summary>
        /// This is the single mutable list; callers only ever receive copies of it.
        /// </summary>
        private readonly List<DeviceInfo> _discoveredDevices = new List<DeviceInfo>();
        private readonly IDiscoveryService _discoveryService;
        private readonly IDevicePairing _pairingService;
        private IReadOnlyList<DeviceInfo> _discoveredDevicesView;
        private bool _discovering;
    }
}
