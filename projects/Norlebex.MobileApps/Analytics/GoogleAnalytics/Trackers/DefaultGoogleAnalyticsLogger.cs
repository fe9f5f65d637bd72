/*
 * Google Analytics logger bound to the Default logger type; everything it does comes from
 * GoogleAnalyticsLoggerBase, which receives that type along with the configuration provider,
 * tracker factory and analytics logger passed in.
 */
using AppAnalyticLoggerType = Norlebex.MobileApps.Analytics.AnalyticLoggerType;
using Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration;
using Norlebex.MobileApps.Core.Analytics;

namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Trackers
{
    public sealed class DefaultGoogleAnalyticsLogger : GoogleAnalyticsLoggerBase
    {
        public DefaultGoogleAnalyticsLogger(IGoogleAnalyticsConfigurationProvider configurationProvider,
            IGoogleAnalyticsTrackerFactory trackerFactory, Core.Analytics.IAnalyticsLogger analyticsLogger)
            : base(AppAnalyticLoggerType.Default, configurationProvider, trackerFactory, analyticsLogger)
        {
        }
    }
}
