using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Infrastructure.Resources;
using System.Collections.Generic;
using System.Linq;

namespace Norlebex.MobileApps.Resource.Demo
{
	/// <summary>
	/// Default implementation of <see cref="IDemoResourceProvider"/> which reads resources form embedded resources.
	/// </summary>
	public sealed class DemoResourceProvider : IDemoResourceProvider
	{
		private readonly IDemoResourceKeyProvider _resourceKeyProvider;
		private readonly IResourceManager _resourceManager;

		private List<string> _serializedFittingDescriptionProfiles;
		private List<string> _serializedDiscoveryProfiles;
		private List<string> _serializedAccessoryConfigurationProfiles;
		private List<string> _serializedStreamProfiles;

		/// <summary>
		/// Initializes a new instance of the <see cref="DemoResourceProvider" /> clas.
		/// </summary>
		/// <param name="resourceKeyProvider">The resource key provider.</param>
		/// <param name="resourceManager">The resource manager.</param>
		public DemoResourceProvider(IDemoResourceKeyProvider resourceKeyProvider, IResourceManager resourceManager)
		{
			_resourceKeyProvider = Guard.ArgumentNotNull(resourceKeyProvider, "resourceKeyProvider");
			_resourceManager = Guard.ArgumentNotNull(resourceManager, "resourceManager");
		}

		/// <summary>
		/// Gets the serialized fitting description profiles.
		/// </summary>
		/// <value>The serialized fitting description profiles.</value>
		public IEnumerable<string> SerializedFittingDescriptionProfiles
		{
			get
			{
				// A prefix that matches nothing gives an empty list rather than null, so the empty
				// result is cached and the lookup is not repeated.
				if (_serializedFittingDescriptionProfiles == null)
				{
					// Each profile kind has its own field and prefix, so loading one kind does not
					// load the others.
					_serializedFittingDescriptionProfiles = GetResourceStringsForKeyPrefix(_resourceKeyProvider,
						_resourceKeyProvider.FittingDescriptionProfileKeyPrefix);
				}

				// The cached List itself is returned, so a caller that casts it back can change
				// what later readers get.
				return _serializedFittingDescriptionProfiles;
			}
		}

		/// <summary>
		/// Gets the serialized discovery profiles.
		/// </summary>
		/// <value>The serialized discovery profiles.</value>
		public IEnumerable<string> SerializedDiscoveryProfiles
		{
			get
			{
				if (_serializedDiscoveryProfiles == null)
				{
					_serializedDiscoveryProfiles = GetResourceStringsForKeyPrefix(_resourceKeyProvider,
						_resourceKeyProvider.DiscoveryProfileKeyPrefix);
				}

				return _serializedDiscoveryProfiles;
			}
		}

		/// <summary>
		/// Gets the serialized accessory configuration profiles.
		/// </summary>
		/// <value>The serialized accessory configuration profiles.</value>
		public IEnumerable<string> SerializedAccessoryConfigurationProfiles
		{
			get
			{
				if (_serializedAccessoryConfigurationProfiles == null)
				{
					_serializedAccessoryConfigurationProfiles = GetResourceStringsForKeyPrefix(_resourceKeyProvider,
						_resourceKeyProvider.AccessoryConfigurationProfileKeyPrefix);
				}

				return _serializedAccessoryConfigurationProfiles;
			}
		}

		/// <summary>
		/// Gets the serialized stream profiles.
		/// </summary>
		/// <value>The serialized stream profiles.</value>
		public IEnumerable<string> SerializedStreamProfiles
		{
			get
			{
				if (_serializedStreamProfiles == null)
				{
					_serializedStreamProfiles = GetResourceStringsForKeyPrefix(_resourceKeyProvider,
						_resourceKeyProvider.StreamProfileKeyPrefix);
				}

				return _serializedStreamProfiles;
			}
		}

		private List<string> GetResourceStringsForKeyPrefix(IDemoResourceKeyProvider keyProvider, string keyPrefix)
		{
			// Resources are found by prefix, so every key under the prefix contributes one string,
			// in the order the resource manager returns the keys.
			IEnumerable<string> keys = _resourceManager.GetEmbeddedResourceKeys(keyProvider.EmbeddedResourceAssembly, keyPrefix);

			// ToList makes the resources load right away and only once. A lazy Select would reread
			// every resource on each enumeration of the cached value.
			return keys.Select(key => _resourceManager.GetEmbeddedStringResource(keyProvider.EmbeddedResourceAssembly, key)).ToList();
		}
	}
}
