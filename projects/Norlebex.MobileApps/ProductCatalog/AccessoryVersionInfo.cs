/*
 * Holds an accessory's version and whether it supports versioning, both fixed at construction,
 * with the version passed through the Core ArgumentNotNull helper.
 */
using System;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.ProductCatalog
{
	public sealed class AccessoryVersionInfo
	{
		private readonly Version _version;
		private readonly bool _supportsVersioning;

		public AccessoryVersionInfo(bool supportsVersioning, Version version)
		{
			_version = version.ArgumentNotNull("version");
			_supportsVersioning = supportsVersioning;
		}

		public bool SupportsVersioning
		{
			get { return _supportsVersioning; }
		}

		public Version Version
		{
			get { return _version; }
		}

		/// <summary>
		/// Shared value with versioning off and version 0.0.0.0.
		/// </summary>
		public static AccessoryVersionInfo UnknownVersionInfo = new AccessoryVersionInfo(false, new Version(0,0,0,0));
	}
}
