using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Infrastructure.Resources;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Norlebex.MobileApps.Resource.Version
{
	/// <summary>
	/// Implements retrieval of resources from embedded resources.
	/// </summary>
	public sealed class VersionResourceProvider : IVersionResourceProvider
	{
		private readonly IVersionResourceKeyProvider _resourceKeyProvider;
		private readonly IResourceManager _resourceManager;

		private XDocument _appVersionResource;

		/// <summary>
		/// Initializes a new instance of the <see cref="VersionResourceProvider" /> class.
		/// </summary>
		/// <param name="resourceKeyProvider">The resource key provider.</param>
		/// <param name="resourceManager">The resource manager.</param>
		public VersionResourceProvider(IVersionResourceKeyProvider resourceKeyProvider, IResourceManager resourceManager)
		{
			_resourceKeyProvider = Guard.ArgumentNotNull(resourceKeyProvider, "resourceKeyProvider");
			_resourceManager = Guard.ArgumentNotNull(resourceManager, "resourceManager");
		}

		/// <summary>
		/// Gets the application version resource.
		/// </summary>
		/// <value>The application version resource.</value>
		public XDocument AppVersionResource
		{
			get
			{
				if (_appVersionResource == null)
				{
					try
					{
						string[] appVersionKeys = _resourceManager.GetEmbeddedResourceKeys(_resourceKeyProvider.EmbeddedResourceAssembly,
							_resourceKeyProvider.AppVersionKeyPrefix).ToArray();
						// Unlike the other providers, several matches are allowed here. Only a
						// warning is logged and the first key is used.
						if (appVersionKeys.Length > 1)
						{
							LogService.Log(this, LogSeverity.Warning, "Found multiple application version resources!");
						}

						// With no matching key, indexing the empty array throws. The catch below
						// handles that case along with read and parse failures.
						string appVersionResource = _resourceManager.GetEmbeddedStringResource(_resourceKeyProvider.EmbeddedResourceAssembly,
							appVersionKeys[0]);

						_appVersionResource = XDocument.Parse(appVersionResource);
					}
					catch (Exception ex)
					{
						// Every failure is logged and replaced with an empty XDocument, so this
						// getter never throws to its callers.
						LogService.Log(this, LogSeverity.Error, "Failed to load Application Version Resource: {0}", ex);
						// The empty document is non-null and is cached, so a failed load is not
						// retried and callers must handle a document with no root.
						_appVersionResource = new XDocument();
					}
				}
				return _appVersionResource;
			}
		}
	}
}
