/*
 * Contract for the discovery source that the wrapping service subscribes to, starts and stops.
 */
using System;
using Norlebex.MobileApps.Library.AccessoryBluetooth.Client;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth
{
	public interface IBluetoothDiscoveryService
	{
		event EventHandler<DiscoveryEventArgs> DeviceDiscovered;

		void Start();

		void Stop();
	}
}
