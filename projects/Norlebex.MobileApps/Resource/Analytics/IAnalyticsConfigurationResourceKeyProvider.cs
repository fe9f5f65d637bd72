namespace Norlebex.MobileApps.Resource.Analytics
{
    /// <summary>
    /// Interface that needs implemention by feature projects that wish to define keys for retrieving analytic configuration resources.
    /// </summary>
    public interface IAnalyticsConfigurationResourceKeyProvider : IResourceKeyProvider
    {
        /// <summary>
        /// Gets the key which is used to read analytic configuration resources.
        /// </summary>
        /// <value>The analytic configuration key.</value>
        string AnalyticsConfigurationKey { get; }
    }
}
