using System.Collections.Generic;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.ProductCatalog
{
	/// <summary>
	/// Read-only view of a streamer's catalog data; implementations are expected not to change
	/// after creation.
	/// </summary>
	public interface IStreamerProductInfo
	{
		/// <summary>
		/// Retrieve the ProductId from a streamer/accessory device
		/// </summary>
		ProductId ProductId { get; }
		/// <summary>
		/// Retrieve the ButtonCollection from the current streamer/accessory device
		/// </summary>
		IReadOnlyCollection<StreamerButton> SupportedButtons { get; }
		/// <summary>
		/// Retrieve if device has a neckloop
		/// </summary>
		bool HasNeckloop { get; }
		/// <summary>
		/// Retrieve the bluetooth pairing name of the device
		/// </summary>
		string BluetoothPairingName { get; }
		/// <summary>
		/// Retrieve if device is a legacy device or the new generation.
		/// </summary>
		bool IsLegacy { get; }
		/// <summary>
		/// Retrieves information about the version support and version of device implementation
		/// </summary>
		AccessoryVersionInfo SupportedVersionInfo { get; }
	}
}
