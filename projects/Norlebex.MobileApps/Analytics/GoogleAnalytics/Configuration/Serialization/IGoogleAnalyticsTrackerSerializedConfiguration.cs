/*
 * Extends the settings of one tracker with an on/off switch and a description for its serialized
 * entry.
 */
namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration.Serialization
{
    public interface IGoogleAnalyticsTrackerSerializedConfiguration : IGoogleAnalyticsTrackerConfiguration
	{
		bool IsConfigurationEnabled { get; set; }
		string Description { get; set; }
	}
}
