/*
 * Plain settings for one tracker, filled by XmlSerializer as element-mapped properties. It serves
 * both as the base of the serialized tracker entry and as the detached copy handed to callers.
 */
using System;
using System.Xml.Serialization;
using AppAnalyticLoggerType = Norlebex.MobileApps.Analytics.AnalyticLoggerType;

namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration.Serialization.DataTransfer
{
    public class GoogleAnalyticsTrackerConfiguration : IGoogleAnalyticsTrackerConfiguration
    {
        public GoogleAnalyticsTrackerConfiguration() { }

        public AnalyticLoggerType Type { get; set; }

        public string Identifier
        {
            get;
            set;
        }

        public bool EnabledByDefault
        {
            get;
            set;
        }

        public long SessionTimeout { get; set; }

        public string Language { get; set; }

        public bool DispatchLocalHits
        {
            get;
            set;
        }
    }
}
