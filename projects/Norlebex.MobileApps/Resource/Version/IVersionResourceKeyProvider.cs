using System;

namespace Norlebex.MobileApps.Resource.Version
{
    /// <summary>
    /// Provides the key prefixes for version resources.
    /// </summary>
    public interface IVersionResourceKeyProvider : IResourceKeyProvider
    {
		/// <summary>
		/// Gets the application version key prefix.
		/// </summary>
		/// <value>The application version key prefix.</value>
		string AppVersionKeyPrefix { get; }
    }
}
