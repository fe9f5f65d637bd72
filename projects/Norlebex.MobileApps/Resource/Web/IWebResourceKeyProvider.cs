namespace Norlebex.MobileApps.Resource.Web
{
	/// <summary>
	/// Provides the keys for web resources.
	/// </summary>
	public interface IWebResourceKeyProvider : IResourceKeyProvider
	{
		/// <summary>
		/// Gets the web service configuration key.
		/// </summary>
		/// <value>The web service configuration key.</value>
		string WebServiceConfigurationKey { get; }
	}
}
