/*
 * Reports whether Bluetooth is unavailable, enabled or disabled as a ConnectivityState and raises
 * StateUpdated each time the adapter's state-changed broadcast arrives. Monitoring starts in the
 * constructor on a background task and runs until its token is cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Bluetooth;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Library.Core;
using Android.OS;
using Norlebex.MobileApps.Core.Content;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth.Client {

  public sealed class BluetoothStateMonitor : IConnectivityMonitor
  {
    private readonly BackgroundTask _monitorTask;
    private readonly Context _context;

    public BluetoothStateMonitor(Context context)
    {
      _context = Guard.ArgumentNotNull(context, nameof(context));
      _monitorTask = new BackgroundTask(MonitorAsync);
      _monitorTask.Start();
    }

    public event EventHandler<EventArgs<ConnectivityState>> StateUpdated;

    public ConnectivityState ConnectivityState
    {
      get
      {
        // Read live on each access; while the adapter is still turning on, IsEnabled is false, so
        // the state reads Disconnected until it is fully enabled.
        if (BluetoothAdapter.DefaultAdapter == null)
          return ConnectivityState.Unavailable;
        return BluetoothAdapter.DefaultAdapter.IsEnabled ? ConnectivityState.Connected : ConnectivityState.Disconnected;
      }
    }

    private async Task MonitorAsync(CancellationToken arg)
    {
      using (var source = new BroadcastIntentSource(global::Android.App.Application.Context, BluetoothAdapter.ActionStateChanged))
      {
        while (!arg.IsCancellationRequested)
        {
          await source.WaitForIntentAsync(arg);
          // The state is re-read from the adapter rather than from the intent, so handlers get the
          // state at the time the event is raised.
          StateUpdated.Notify(this, new EventArgs<ConnectivityState>(ConnectivityState));
        }
      }
    }
  }
}
