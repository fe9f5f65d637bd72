/*
 * Groups the settings shared by all trackers with the settings of each tracker, as the unit the
 * XML serializer reads and writes.
 */
namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration
{
	using System.Collections.Generic;

	public interface IGoogleAnalyticsConfiguration
	{			
		IGoogleAnalyticsGlobalConfiguration GlobalConfiguration { get; }
		IEnumerable<IGoogleAnalyticsTrackerConfiguration> TrackerConfigurations { get; }
	}
}
