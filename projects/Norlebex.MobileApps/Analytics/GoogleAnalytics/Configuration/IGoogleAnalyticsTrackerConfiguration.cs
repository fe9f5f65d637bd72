/*
 * Settings for one tracker, keyed by Type; GoogleAnalyticsLoggerBase passes Identifier to the
 * factory and copies the other settings into the tracker.
 */
namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration
{
	public interface IGoogleAnalyticsTrackerConfiguration
	{
		AnalyticLoggerType Type { get; }

		string Identifier { get; }
		bool EnabledByDefault { get; }

		long SessionTimeout { get; set; }
		string Language { get; set; }
		bool DispatchLocalHits { get; set; }
	}
}
