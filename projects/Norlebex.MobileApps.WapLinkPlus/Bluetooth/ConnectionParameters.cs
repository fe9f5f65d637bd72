using System;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth
{
	public static class ConnectionParameters
	{
		/// <summary>
		/// Twelve seconds, used both as the expiry age and as the pause between expiry passes.
		/// </summary>
		private static readonly TimeSpan _discoveryTimeout = TimeSpan.FromSeconds(4 * 3);

        /// <summary>
		/// The DeviceDiscovered event is only generated when the MAC+port-pair of the device
		/// was not discovered in the set interval.
		/// </summary>
		public static TimeSpan DiscoveryTimeout {
			get {
				return _discoveryTimeout;
			}
		}
	}
}
