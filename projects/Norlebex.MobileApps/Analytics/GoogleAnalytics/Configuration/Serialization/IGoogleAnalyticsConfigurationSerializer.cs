/*
 * Converts a whole configuration to and from XML text, each method reporting through its bool
 * result whether it succeeded.
 */
namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration.Serialization
{
	public interface IGoogleAnalyticsConfigurationSerializer
	{		
		bool TrySerialize(IGoogleAnalyticsConfiguration data, out string xml);

		bool TryDeserialize(string xml, out IGoogleAnalyticsConfiguration data);
	}
}
