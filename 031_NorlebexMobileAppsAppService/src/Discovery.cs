/*
 * Keeps a de-duplicated list of the devices the discovery service reports and exposes it as a
 * read-only snapshot. Each change replaces the snapshot and raises PropertyChanged.
 * DeviceDiscovered adds a device the list does not yet contain, and DeviceLost removes one it
 * does. Both go through UpdateDiscoveredDevices, which edits the private list and then publishes a
 * fresh copy. Start and Stop switch the underlying service and clear the list. Pairing is passed
 * to the pairing service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.AppService.Exceptions;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.AccessoryBluetooth.Client;
using Norlebex.MobileApps.Library.AccessoryBluetooth.Exceptions;

namespace Norlebex.MobileApps.AppService
{
  public sealed class Discovery : IDiscovery
  {
    private readonly IDiscoveryService _discoveryService;
    private readonly IDevicePairing _pairingService;
    /// <summary>
    /// This is the only mutable list. Snapshots are copies of it, so later edits never change a
    /// snapshot already handed out.
    /// </summary>
    private readonly List<DeviceInfo> _discoveredDevices = new List<DeviceInfo>();

    private IReadOnlyList<DeviceInfo> _discoveredDevicesView;
    private bool _discovering;

    public Discovery(IDiscoveryService discoveryService, IDevicePairing pairingService)
    {
      // This runs before the services are assigned so that DiscoveredDevices starts as an empty
      // snapshot, not null. It touches only the list.
      UpdateDiscoveredDevices(l => l.Clear());

      _discoveryService = Guard.ArgumentNotNull(discoveryService, "discoveryService");
      _pairingService = Guard.ArgumentNotNull(pairingService, "pairingService");

      _discoveryService.DeviceDiscovered += HandleDeviceDiscovered;
      _discoveryService.DeviceLost += HandleDeviceLost;
    }

    public IReadOnlyList<DeviceInfo> DiscoveredDevices
    {
      get { return _discoveredDevicesView; }
      private set
      {
        // Every update builds a new collection, so this check passes each time and a notification
        // is raised even when the content is unchanged, such as clearing an empty list.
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
        DiscoveredDevices = new ReadOnlyCollection<DeviceInfo>(new List<DeviceInfo>(_discoveredDevices));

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
      catch (CommunicationException cEx)
      {
        // Only CommunicationException is wrapped; exceptions of other types pass through
        // unchanged.
        throw new AppServiceException("PairAsync failed", cEx);
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
    {
      PropertyChanged.Notify(this, propertyName);
    }

    private void HandleDeviceDiscovered(object sender, DiscoveryEventArgs e)
    {
      var device = new DeviceInfo
      {
        Id = e.EndPoint.Id,
        DisplayName = e.EndPoint.DisplayName,
      };

      // Contains uses DeviceInfo's equality, so whether a re-reported endpoint counts as a
      // duplicate depends on how DeviceInfo compares instances.
      if (!_discoveredDevices.Contains(device))
      {
        LogService.Log(this, LogSeverity.Event, "Device discovered: {0} ({1})", device.Id, device.DisplayName);

        UpdateDiscoveredDevices(l => l.Add(device));
      }
    }

    private void HandleDeviceLost(object sender, DiscoveryEventArgs e)
    {
      var device = new DeviceInfo
      {
        Id = e.EndPoint.Id,
        DisplayName = e.EndPoint.DisplayName,
      };

      if (_discoveredDevices.Contains(device))
      {
        UpdateDiscoveredDevices(l => l.Remove(device));
      }
    }

    private void UpdateDiscoveredDevices(Action<List<DeviceInfo>> callback)
    {
      Guard.ArgumentNotNull(callback, "callback");

      callback(_discoveredDevices);
      DiscoveredDevices = new ReadOnlyCollection<DeviceInfo>(new List<DeviceInfo>(_discoveredDevices));
    }
  }
}
