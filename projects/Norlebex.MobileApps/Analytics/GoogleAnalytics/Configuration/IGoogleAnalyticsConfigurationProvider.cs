/*
 * Gives the global settings and looks up a tracker's settings by logger type;
 * GoogleAnalyticsLoggerBase reads both when it builds its tracker.
 */
namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration
{
	public interface IGoogleAnalyticsConfigurationProvider
	{
		IGoogleAnalyticsGlobalConfiguration GlobalConfiguration { get; }

		bool HasConfigurationForTracker(AnalyticLoggerType type);
		IGoogleAnalyticsTrackerConfiguration GetConfiguration(AnalyticLoggerType type);
	}
}
