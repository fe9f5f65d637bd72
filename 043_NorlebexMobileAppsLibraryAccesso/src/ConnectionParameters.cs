/*
 * Holds the twelve-second timeout that paces the expiry loop and ages out devices.
 */
using System;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth
{
	public static class ConnectionParameters
	{
		private static readonly TimeSpan _discoveryTimeout = TimeSpan.FromSeconds(12);
		public static TimeSpan DiscoveryTimeout => _discoveryTimeout;
	}
}
