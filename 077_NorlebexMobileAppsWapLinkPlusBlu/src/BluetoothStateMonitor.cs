/*
 * Reports whether the device's Bluetooth adapter is missing, turned off or turned on. The
 * constructor starts a background task that listens for adapter state-change broadcasts, so
 * StateUpdated can fire as soon as construction finishes. Each time a broadcast arrives, the event
 * carries a freshly read ConnectivityState.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Content;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Content;
using Norlebex.MobileApps.Core.Threading;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client
{
    public sealed class BluetoothStateMonitor : IConnectivityMonitor
    {
        private readonly BackgroundTask _monitorTask;

        private readonly Context _context;

        public BluetoothStateMonitor(Context context)
        {
            _context = Guard.ArgumentNotNull(context, "context");
            _monitorTask = new BackgroundTask(MonitorAsync);
            _monitorTask.Start();
        }

        public event EventHandler<EventArgs<ConnectivityState>> StateUpdated;

        public ConnectivityState ConnectivityState
        {
            // The state is read from the adapter on every access rather than taken from a
            // broadcast; a null default adapter means there is no Bluetooth hardware.
            get
            {
                if (BluetoothAdapter.DefaultAdapter == null)
                {
                    return ConnectivityState.Unavailable;
                }

                if (BluetoothAdapter.DefaultAdapter.IsEnabled == false)
                {
                    return ConnectivityState.Disabled;
                }

                return ConnectivityState.Enabled;
            }
        }

        private async Task MonitorAsync(CancellationToken arg)
        {
            using (var receiver = new BroadcastIntentSource(_context, BluetoothAdapter.ActionStateChanged))
            {
                while (true)
                {
                    // The broadcast's contents are ignored; its arrival only signals that
                    // ConnectivityState should be read again.
                    await receiver.WaitForIntentAsync(arg);
                    StateUpdated.Notify(this, new EventArgs<ConnectivityState>(ConnectivityState));
                }
            }
        }
    }
}
