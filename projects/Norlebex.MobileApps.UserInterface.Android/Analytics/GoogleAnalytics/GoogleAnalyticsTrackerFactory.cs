/*
 * Builds Google Analytics trackers on Android, combining each caller's identifier, configuration,
 * logger and hit-logging flag with one context kept for the factory's lifetime.
 */
using Android.Content;
using Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Analytics;

namespace Norlebex.MobileApps.Analytics.GoogleAnalytics
{
  public sealed class GoogleAnalyticsTrackerFactory : IGoogleAnalyticsTrackerFactory
  {
    private readonly Context _context;

    public GoogleAnalyticsTrackerFactory(Context context)
    {
      _context = Guard.ArgumentNotNull(context, "context");
    }

    public IGoogleAnalyticsTracker Create(
      string trackerIdentifier,
      Core.Analytics.IGoogleAnalyticsTrackerConfiguration configuration,
      Core.Analytics.IAnalyticsLogger analyticsLogger,
      bool logHits)
    {
      // Each call constructs a new tracker with nothing cached, so repeated calls with one
      // identifier give separate instances sharing this context.
      return new Core.Analytics.GoogleAnalyticsTracker(trackerIdentifier, _context, configuration, analyticsLogger, logHits);
    }
  }
}
