/*
 * Builds a tracker from its identifier and Core settings, giving it the logger and the global
 * LogHits flag.
 */
namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration
{
	using Core.Analytics;

	public interface IGoogleAnalyticsTrackerFactory
	{
		IGoogleAnalyticsTracker Create(string trackerIdentifier, Core.Analytics.IGoogleAnalyticsTrackerConfiguration configuration, IAnalyticsLogger analyticsLogger, bool logHits);
	}
}
