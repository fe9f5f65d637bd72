/*
 * Wraps a lower-level Bluetooth discovery source and raises a discovered event only the first time
 * an endpoint id is seen. It raises a lost event once that id has gone unreported for the
 * discovery timeout. While started, each incoming report records or refreshes a last-seen time in
 * a dictionary. A background loop periodically removes stale entries from it. That dictionary is
 * shared by the event handler and the loop and is guarded by locking on itself. Start sets the
 * flag before starting the watcher and the source, and Stop reverses that order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.AccessoryBluetooth.Client;
using Norlebex.MobileApps.Library.Core;
using System.Threading;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth
{
	public sealed class BluetoothDiscoveryService : IDiscoveryService
	{
		private readonly IBluetoothDiscoveryService _discoveryService;

		private readonly BackgroundTask _connectionWatcherTask;

		private bool _discovering;

		/// <summary>
		/// Keyed by endpoint Id alone, so two endpoint objects with the same Id count as one device
		/// and share one timestamp.
		/// </summary>
		private readonly Dictionary<DeviceEndPoint, DateTime> _discoveredDevices = new Dictionary<DeviceEndPoint, DateTime>(new DeviceEndPointIdEqualityComparer());

		public event EventHandler<DiscoveryEventArgs> DeviceDiscovered;
		public event EventHandler<DiscoveryEventArgs> DeviceLost;

		public BluetoothDiscoveryService(IBluetoothDiscoveryService discoveryService)
		{
			_discoveryService = Guard.ArgumentNotNull(discoveryService, "discoveryService");
			_connectionWatcherTask = new BackgroundTask(ExpireDiscoveredDevicesAsync);
			_discoveryService.DeviceDiscovered += HandleDeviceDiscovered;
		}

		public void Start()
		{
			_discovering = true;
			_connectionWatcherTask.Start();
			_discoveryService.Start();
		}

		public void Stop()
		{
			_discovering = false;
			_discoveryService.Stop();
			_connectionWatcherTask.Stop();
		}

		void HandleDeviceDiscovered(object sender, DiscoveryEventArgs e)
		{
			var notify = false;
			if (_discovering)
			{
				lock (_discoveredDevices)
				{
					if (!_discoveredDevices.ContainsKey(e.EndPoint))
					{
						_discoveredDevices.Add(e.EndPoint, DateTime.Now);
						notify = true;
					}
					else
					{
						_discoveredDevices[e.EndPoint] = DateTime.Now;
					}
				}
			}
			// The event is raised after the lock is released, so subscribers never run while the
			// expiry loop could be waiting on it.
			if (notify)
			{
				DeviceDiscovered.Notify(this, new DiscoveryEventArgs(e.EndPoint));
			}
		}

		async Task ExpireDiscoveredDevicesAsync(CancellationToken cancellationToken)
		{
			while (true)
			{
				cancellationToken.ThrowIfCancellationRequested();
				await Task.Delay(ConnectionParameters.DiscoveryTimeout, cancellationToken);

				var timedoutDevices = new List<DeviceEndPoint>();
				var timestamp = DateTime.Now;
				lock (_discoveredDevices)
				{
					foreach (var device in _discoveredDevices.Keys)
					{
						// With the 12-second timeout and a 12-second delay, a device last seen 5 s
						// before a check survives it and is dropped at the next pass. Loss is
						// therefore reported roughly 12 to 24 s after the last sighting.
						if ((timestamp - _discoveredDevices[device]) >= ConnectionParameters.DiscoveryTimeout)
						{
							timedoutDevices.Add(device);
						}
					}
					// Removal needs this second pass because changing the dictionary while
					// enumerating its Keys throws.
					foreach (var device in timedoutDevices)
					{
						_discoveredDevices.Remove(device);
					}
				}
				// We need to do notifications out-of-lock. Otherwise we run the risk of a deadlock
				// in HandleDeviceDiscovered.
				foreach (var device in timedoutDevices)
				{
					DeviceLost.Notify(this, new DiscoveryEventArgs(device));
				}
			}
		}

		private sealed class DeviceEndPointIdEqualityComparer : IEqualityComparer<DeviceEndPoint>
		{
			public bool Equals(DeviceEndPoint x, DeviceEndPoint y)
			{
				return x.Id == y.Id;
			}

			public int GetHashCode(DeviceEndPoint obj)
			{
				return obj.Id.GetHashCode();
			}
		}
	}
}
