namespace Norlebex.MobileApps.Resource.Demo
{
	/// <summary>
	/// Provides the key prefixes for the demo resources.
	/// </summary>
	public interface IDemoResourceKeyProvider : IResourceKeyProvider
	{
		/// <summary>
		/// Gets the fitting description profile key prefix.
		/// </summary>
		/// <value>The fitting description profile key prefix.</value>
		string FittingDescriptionProfileKeyPrefix { get; }

		/// <summary>
		/// Gets the discovery profile key prefix.
		/// </summary>
		/// <value>The discovery profile key prefix.</value>
		string DiscoveryProfileKeyPrefix { get; }

		/// <summary>
		/// Gets the accessory configuration profile key prefix.
		/// </summary>
		/// <value>The accessory configuration profile key prefix.</value>
		string AccessoryConfigurationProfileKeyPrefix { get; }

		/// <summary>
		/// Gets the stream profile key prefix.
		/// </summary>
		/// <value>The stream profile key prefix.</value>
		string StreamProfileKeyPrefix { get; }
	}
}
