/*
 * Runs a cancellable Bluetooth discovery loop on a background task and raises DeviceDiscovered for
 * found devices whose name is in an allowed list. The constructor wraps DiscoverDevicesAsync in a
 * BackgroundTask, which Start, Stop and StopAsync drive. The loop listens for four broadcast
 * intents (adapter state change, discovery started, discovery finished and device found). It keeps
 * one pending wait per intent and re-creates only the wait that completed. Discovery is requested
 * on every pass, and the finally block cancels it once the loop ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Content;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Content;
using Norlebex.MobileApps.Core.Bluetooth;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client
{
    public sealed class DiscoverDevicesBackgroundTask : IDiscoverDevicesBackgroundTask
    {
        private readonly BluetoothAdapter _adapter;
        private readonly BackgroundTask _theTask;
        private readonly Context _context;

        /// <summary>
        /// Names are matched case-insensitively. The matching entry from this list, not the name in
        /// the broadcast, becomes the endpoint name.
        /// </summary>
        private readonly IEnumerable<string> _allowedDeviceNames;

        /// <summary>
        /// Null-checks both arguments and throws InvalidOperationException when the device has no
        /// default Bluetooth adapter.
        /// </summary>
        public DiscoverDevicesBackgroundTask(Context context, IEnumerable<string> allowedDeviceNames)
        {
            _context = context.ArgumentNotNull("context");
            _allowedDeviceNames = allowedDeviceNames.ArgumentNotNull("allowedDeviceNames");

            // The background task is only created here; nothing runs until Start is called.
            _theTask = new BackgroundTask(DiscoverDevicesAsync);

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

        public async Task StopAsync()
        {
           await _theTask.StopAsync();
        }

        public void Stop()
        {
            _theTask.Stop();
        }

        /// <summary>
        /// Loops until cancelled or until an exception escapes. The finally block logs and cancels
        /// discovery however the loop ends.
        /// </summary>
        private async Task DiscoverDevicesAsync(CancellationToken cancellationToken)
        {
            Func<CancellationToken, Task> discoverDevicesTask = null;

            cancellationToken.ThrowIfCancellationRequested();

            // Declared outside the lambda so pending waits survive between loop passes. A null
            // entry means that wait was consumed and must be re-created on the next pass.
            Task<Intent> stateChanged = null;
            Task<Intent> discoveryStarted = null;
            Task<Intent> discoveryFinished = null;
            Task<Intent> found = null;

            try
            {
                discoverDevicesTask = async (ct) =>
                {
                    // The four broadcast sources are created once and disposed only when the
                    // lambda exits, because the loop has no break and ends only by exception or
                    // cancellation.
                    using (BroadcastIntentSource stateChangedEventSource =
                            new BroadcastIntentSource(
                                _context,
                                BluetoothAdapter.ActionStateChanged))
                    using (BroadcastIntentSource discoveryStartedEventSource =
                            new BroadcastIntentSource(
                                _context,
                                BluetoothAdapter.ActionDiscoveryStarted))
                    using (BroadcastIntentSource discoveryFinishedEventSource =
                        new BroadcastIntentSource(
                            _context,
                            BluetoothAdapter.ActionDiscoveryFinished))
                    using (BroadcastIntentSource foundEventSource =
                        new BroadcastIntentSource(
                            _context,
                            BluetoothDevice.ActionFound))
                    {
                        do
                        {
                            ct.ThrowIfCancellationRequested();

                            // On the first pass all four waits are null. After that, each branch
                            // below nulls exactly one, so at least one is null here.
                            Guard.Assert(stateChanged == null ||
                                      discoveryStarted == null ||
                                      discoveryFinished == null ||
                                      found == null);

                            stateChanged =
                                stateChanged ??
                                stateChangedEventSource.WaitForIntentAsync(ct);

                            discoveryStarted =
                                discoveryStarted ??
                                discoveryStartedEventSource.WaitForIntentAsync(ct);

                            discoveryFinished =
                                discoveryFinished ??
                                discoveryFinishedEventSource.WaitForIntentAsync(ct);

                            found =
                                found ??
                                foundEventSource.WaitForIntentAsync(ct);

                            // Requested on every pass, before waiting for the next broadcast.
                            await _adapter.StartDiscoveryAsync(_context, ct);

                            // WhenAny yields the first completed wait. Awaiting that task on the
                            // next line surfaces its intent, or rethrows if it failed or was
                            // cancelled, which ends the loop.
                            Task<Intent> intentTask = await Task.WhenAny(
                                                        stateChanged,
                                                        discoveryStarted,
                                                        discoveryFinished,
                                                        found);

                            Intent intent = await intentTask;

                            // Reference comparison identifies which source fired. Only that one is
                            // handled per pass; the others stay pending, and WhenAny returns them
                            // at once on a later pass if they have already completed.
                            if (stateChanged == intentTask)
                            {
                                // A change of adapter state triggers a fresh discovery request.
                                await _adapter.StartDiscoveryAsync(_context, ct);
                                stateChanged = null;
                            }
                            else if (discoveryStarted == intentTask)
                            {
                                LogService.Log(this, LogSeverity.Information, "Discovery started.");
                                discoveryStarted = null;
                            }
                            else if (discoveryFinished == intentTask)
                            {
                                LogService.Log(this, LogSeverity.Information, "Discovery finished.");
                                // When a discovery cycle ends, another is requested so scanning
                                // carries on until cancellation.
                                await _adapter.StartDiscoveryAsync(_context, ct);
                                discoveryFinished = null;
                            }
                            else
                            {
                                Guard.Assert(found == intentTask);

                                // The as-cast gives null if the extra is not a BluetoothDevice,
                                // which the assertion below checks.
                                BluetoothDevice bluetoothDevice =
                                    intent.GetParcelableExtra(
                                        BluetoothDevice.ExtraDevice) as BluetoothDevice;
                                Guard.AssertNotNull(bluetoothDevice);

                                string deviceId = bluetoothDevice.Address;
                                string name = bluetoothDevice.Name;

                                LogService.Log(this, LogSeverity.Information, "Found device with name {0}, id {1}", name, deviceId);

                                // For example, with the allowed list {"WapLink"} and a broadcast
                                // name of "waplink", deviceName becomes "WapLink". A device with a
                                // null name never yields a non-null match, so it is not reported.
                                string deviceName = _allowedDeviceNames.FirstOrDefault(
                                                                            s =>
                                                                            string.Equals(
                                                                                s,
                                                                                name,
                                                                                StringComparison.
                                                                                    OrdinalIgnoreCase));

                                if (deviceName != null)
                                {
                                    DeviceEndPoint device =
                                        new DeviceEndPoint(
                                            deviceId,
                                            deviceName);

                                    DeviceDiscovered.Notify(this, new DiscoveryEventArgs(device));
                                }

                                // Clearing the found wait makes the next pass listen for another
                                // device.
                                found = null;
                            }
                        } while (true);
                    }
                };

                await TaskGroup.Run(discoverDevicesTask, cancellationToken);
            }
            finally
            {
                LogService.Log(this, LogSeverity.Verbose, "Discovery Cancelled");
                // Stops any discovery still in progress, whether the loop ended by cancellation or
                // by an error.
                _adapter.CancelDiscovery();
            }
        }

        /// <summary>
        /// Raised once per matching found broadcast with no de-duplication, so the same device may
        /// be reported again in later discovery cycles.
        /// </summary>
        public event EventHandler<DiscoveryEventArgs> DeviceDiscovered;
    }
}
