/*
 * Runs Bluetooth device discovery on a background task and raises DeviceDiscovered for each found
 * device whose reported name matches one of the allowed names, ignoring case. Start, Stop and
 * StopAsync only forward to a BackgroundTask that wraps DiscoverDevicesAsync. While that task
 * runs, the default adapter is put into discovery and each found broadcast is awaited until the
 * token is cancelled, after which discovery is cancelled on the adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Content;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Library.Core;
using Norlebex.MobileApps.Core.Content;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;
using Android.OS;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth.Client
{
  public sealed class DiscoverDevicesBackgroundTask : IDiscoverDevicesBackgroundTask
  {
    private readonly BluetoothAdapter _adapter;
    private readonly BackgroundTask _theTask;
    private readonly Context _context;
    private readonly IEnumerable<string> _allowedDeviceNames;

    public DiscoverDevicesBackgroundTask(Context context, IEnumerable<string> allowedDeviceNames)
    {
      _context            = Guard.ArgumentNotNull(context, "context");
      _allowedDeviceNames = Guard.ArgumentNotNull(allowedDeviceNames, "allowedDeviceNames");
      _theTask            = new BackgroundTask(DiscoverDevicesAsync);
      // A constructed instance therefore always holds a non-null adapter; devices without
      // Bluetooth fail here with InvalidOperationException.
      if (BluetoothAdapter.DefaultAdapter == null)
      {
        throw new InvalidOperationException("Bluetooth unavailable!");
      }
      _adapter = BluetoothAdapter.DefaultAdapter;
    }

    public void Start()
    {
      _theTask.Start();
    }

    public void Stop()
    {
      _theTask.Stop();
    }

    public async Task StopAsync()
    {
      await _theTask.StopAsync();
    }

    public event EventHandler<DiscoveryEventArgs> DeviceDiscovered;

    private async Task DiscoverDevicesAsync(CancellationToken cancellationToken)
    {
      async Task Ct(CancellationToken ct)
      {
        // The broadcast sources are created before StartDiscovery is called, so a found broadcast
        // sent right after discovery starts is already being listened for.
        using (var stateChanged = new BroadcastIntentSource(global::Android.App.Application.Context, BluetoothAdapter.ActionStateChanged))
        using (var discoveryStarted = new BroadcastIntentSource(global::Android.App.Application.Context, BluetoothAdapter.ActionDiscoveryStarted))
        using (var discoveryFinished = new BroadcastIntentSource(global::Android.App.Application.Context, BluetoothAdapter.ActionDiscoveryFinished))
        using (var found = new BroadcastIntentSource(global::Android.App.Application.Context, BluetoothDevice.ActionFound))
        {
          _adapter.StartDiscovery();
          while (!ct.IsCancellationRequested)
          {
            var intent = await found.WaitForIntentAsync(ct);
            if (intent.Extras != null)
            {
              var name = intent.Extras.GetString(BluetoothDevice.ExtraName);
              // A match is case-insensitive, so an allowed name "ABC" matches a found "abc"; a
              // missing name extra gives null, which matches only if the allowed list itself
              // contains null.
              if (_allowedDeviceNames.Any(s => string.Equals(s, name, StringComparison.OrdinalIgnoreCase)))
              {
                var device = (BluetoothDevice)intent.Extras.GetParcelable(BluetoothDevice.ExtraDevice);
                // Nothing is de-duplicated: every matching found broadcast raises the event again,
                // even for a device already reported.
                DeviceDiscovered?.Invoke(this, new DiscoveryEventArgs(new DeviceEndPoint(device.Address, name)));
              }
            }
          }
          // Reached when the loop sees the token cancelled, so the adapter leaves discovery mode.
          _adapter.CancelDiscovery();
        }
      }
      await Ct(cancellationToken);
    }
  }
}
