/*
 * Immutable description of a streamer or accessory product. The constructor checks the product id,
 * buttons and version info with Core guard helpers, copies the buttons into a read-only collection
 * and keeps the rest as given. After that, every getter just returns its field. NullInstance
 * offers one shared empty description.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.ProductCatalog
{
	public class StreamerProductInfo : IStreamerProductInfo
	{
		private readonly ProductId _productId;
		private readonly ReadOnlyCollection<StreamerButton> _supportedButtons;
		private readonly bool _hasNeckloop;
		private readonly string _bluetoothPairingName;
		private readonly bool _isLegacy;
		private readonly AccessoryVersionInfo _supportedVersionInfo;

		/// <summary>
		/// Built with its own version object, equal in content to
		/// AccessoryVersionInfo.UnknownVersionInfo but not the same reference.
		/// </summary>
		private static readonly StreamerProductInfo NullInstanceBackingField = new StreamerProductInfo(
			Common.ProductId.None, 
			new StreamerButton[0], 
			false, 
			string.Empty, 
			false, 
			new AccessoryVersionInfo(false, new Version(0, 0, 0, 0)));

		public StreamerProductInfo(
			ProductId productId,
			IEnumerable<StreamerButton> supportedButtons,
			bool hasNeckloop,
			string bluetoothPairingName,
			bool isLegacy,
			AccessoryVersionInfo accessoryVersionInfo)
		{
			_productId = productId.ArgumentIsDefined("productId");
			var buttons = supportedButtons.ArgumentNotNull("supportedButtons");
			_supportedVersionInfo = accessoryVersionInfo.ArgumentNotNull("SupportedVersionInfo");

			// ToArray enumerates the sequence once and copies it, so later changes to the caller's
			// source are not seen; duplicates and order are kept.
			_supportedButtons = new ReadOnlyCollection<StreamerButton>(buttons.ToArray());
			_hasNeckloop = hasNeckloop;
			// Not checked, so null or empty is stored as given.
			_bluetoothPairingName = bluetoothPairingName;
			_isLegacy = isLegacy;
		}

		public ProductId ProductId
		{
			get { return _productId; }
		}

		public IReadOnlyCollection<StreamerButton> SupportedButtons
		{
			get { return _supportedButtons; }
		}

		public bool HasNeckloop
		{
			get { return _hasNeckloop; }
		}

		public string BluetoothPairingName
		{
			get { return _bluetoothPairingName; }
		}

		public bool IsLegacy
		{
			get { return _isLegacy; }
		}

		public AccessoryVersionInfo SupportedVersionInfo
		{
			get { return _supportedVersionInfo; }
		}

		public static StreamerProductInfo NullInstance
		{
			get { return NullInstanceBackingField; }
		}
	}
}
