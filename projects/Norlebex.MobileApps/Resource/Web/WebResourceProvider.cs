using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Infrastructure.Resources;
using System;
using System.Globalization;
using System.Linq;

namespace Norlebex.MobileApps.Resource.Web
{
	/// <summary>
	/// Implementation of <see cref="IWebResourceProvider"/> which reads web resources from embedded resources.
	/// </summary>
	public sealed class WebResourceProvider : IWebResourceProvider
	{
		private readonly IWebResourceKeyProvider _resourceKeyProvider;
		private readonly IResourceManager _resourceManager;

		private string _serializedWebServiceConfiguration;

		/// <summary>
		/// Initializes a new instance of the <see cref="WebResourceProvider" /> class.
		/// </summary>
		/// <param name="resourceKeyProvider">The resource key provider.</param>
		/// <param name="resourceManager">The resource manager.</param>
		public WebResourceProvider(IWebResourceKeyProvider resourceKeyProvider, IResourceManager resourceManager)
		{
			_resourceKeyProvider = Guard.ArgumentNotNull(resourceKeyProvider, "resourceKeyProvider");
			_resourceManager = Guard.ArgumentNotNull(resourceManager, "resourceManager");
		}

		/// <summary>
		/// Gets the serialized web service configuration.
		/// </summary>
		/// <value>The serialized web service configuration.</value>
		public string SerializedWebServiceConfiguration
		{
			get
			{
				if (_serializedWebServiceConfiguration == null)
				{
					_serializedWebServiceConfiguration = GetResourceStringsForKeyPrefix(_resourceKeyProvider.WebServiceConfigurationKey);
				}

				return _serializedWebServiceConfiguration;
			}
		}

		/// <summary>
		/// Despite the name, this returns one string and requires exactly one matching key.
		/// </summary>
		private string GetResourceStringsForKeyPrefix(string keyPrefix)
		{
			var keys = _resourceManager.GetEmbeddedResourceKeys(_resourceKeyProvider.EmbeddedResourceAssembly, keyPrefix);

			// Zero keys and several keys both throw, and nothing is cached, so each later read of
			// SerializedWebServiceConfiguration tries the lookup again.
			if (keys.Count() != 1)
			{
				throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, 
					"Expected to find exactly one web configuration resource, instead found '{0}'.", keys.Count()));
			}

			// Single cannot throw at this point because the count check has already ensured there
			// is exactly one key.
			return _resourceManager.GetEmbeddedStringResource(_resourceKeyProvider.EmbeddedResourceAssembly, keys.Single());
		}
	}
}
