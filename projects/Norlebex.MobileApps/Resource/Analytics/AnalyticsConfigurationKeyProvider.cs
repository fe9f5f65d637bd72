using Norlebex.MobileApps.Resource.Analytics;

namespace Norlebex.MobileApps.Resource.Analytics
{
    /// <summary>
    /// The key is the configuration prefix under the Analytics folder, so the resource name is
    /// "Norlebex.MobileApps.Resource.EmbeddedResources.Analytics.GoogleAnalyticsConfiguration".
    /// </summary>
    public sealed class AnalyticsConfigurationKeyProvider : ResourceKeyProviderBase, IAnalyticsConfigurationResourceKeyProvider
    {
        private const string AnalyticsResourceRoot = "Analytics";
        private const string AnalyticsConfigurationKeyPrefix = "GoogleAnalyticsConfiguration";

        public AnalyticsConfigurationKeyProvider()
        {
        }

        public string AnalyticsConfigurationKey
        {
            get { return GetQualifiedName(AnalyticsConfigurationKeyPrefix, AnalyticsResourceRoot); }
        }
    }
}
