/*
 * Supplies the analytics configuration as a serialized string.
 */
namespace Norlebex.MobileApps.Resource.Configuration.Analytics
{
    public interface IAnalyticsConfigurationResourceProvider
    {
        string SerializedAnalyticsConfiguration { get; }
    }
}
