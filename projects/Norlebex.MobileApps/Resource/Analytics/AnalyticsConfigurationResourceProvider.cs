/*
 * Reads one embedded analytics configuration text on first access and caches it. The property asks
 * the resource manager for embedded resource keys matching the key provider's prefix, requires
 * exactly one match, and reads that resource as a string. If zero or several keys match, the
 * exception leaves the cache empty, so the next read repeats the lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Infrastructure.Resources;
using Norlebex.MobileApps.Resource.Configuration.Analytics;
using Norlebex.MobileApps.Core;
using System.Globalization;

namespace Norlebex.MobileApps.Resource.Analytics
{
	/// <summary>
	/// This implementation reads analytics configuration files from embedded resources. It only reads a single configuration file,
	/// if there is no configuration file available - for what ever reason - a InvalidOperationException shall be thrown when SerializedAnalyticsConfiguration is read.
	/// </summary>
	public sealed class AnalyticsConfigurationResourceProvider : IAnalyticsConfigurationResourceProvider
	{
		private readonly IAnalyticsConfigurationResourceKeyProvider _resourceKeyProvider;
		private readonly IResourceManager _resourceManager;

		/// <summary>
		/// Null until the first successful read, so a failed lookup is retried on later access.
		/// </summary>
		private string _serializedAnalyticsConfiguration;

		public AnalyticsConfigurationResourceProvider(IAnalyticsConfigurationResourceKeyProvider resourceKeyProvider, IResourceManager resourceManager)
		{
			_resourceKeyProvider = Guard.ArgumentNotNull(resourceKeyProvider, "resourceKeyProvider");
			_resourceManager = Guard.ArgumentNotNull(resourceManager, "resourceManager");
		}

		public string SerializedAnalyticsConfiguration
		{
			get
			{
				if (_serializedAnalyticsConfiguration == null)
				{
					_serializedAnalyticsConfiguration = GetResourceStringsForKeyPrefix(_resourceKeyProvider, _resourceKeyProvider.AnalyticsConfigurationKey);
				}

				return _serializedAnalyticsConfiguration;
			}
		}

		private string GetResourceStringsForKeyPrefix(IAnalyticsConfigurationResourceKeyProvider keyProvider, string keyPrefix)
		{
			IEnumerable<string> keys = _resourceManager.GetEmbeddedResourceKeys(keyProvider.EmbeddedResourceAssembly, keyPrefix);

			// With two matching keys, for example, the message reports '2'.
			if (keys.Count() != 1)
			{
				throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Expected to find exactly one analytic configuration resource, instead found '{0}'.", keys.Count()));
			}

			// The check above leaves exactly one key, so Single returns it.
			return _resourceManager.GetEmbeddedStringResource(keyProvider.EmbeddedResourceAssembly, keys.Single());
		}
	}
}
