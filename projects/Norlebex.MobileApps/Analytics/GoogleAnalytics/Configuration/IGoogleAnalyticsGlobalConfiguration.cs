/*
 * Settings shared by all trackers: OptOut and Enable are read-only here, while dry-run, dispatch
 * and logging settings can be changed.
 */
namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration
{
	public interface IGoogleAnalyticsGlobalConfiguration
	{
		bool OptOut { get; }
		bool Enable { get; }

		bool DryRun { get; set; }

		int DispatchInterval { get; set; }
				
		LogLevel LogLevel { get; set; }
		
		bool LogHits { get; set; }
	}
}
