/*
 * Holds the global analytics settings read from the configuration XML; XmlSerializer creates it
 * through the parameterless constructor and by default maps each public read-write property to a
 * child element of the same name.
 */
using System.Xml.Serialization;
using Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration.Serialization.DataTransfer;

namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration.Serialization.DataTransfer
{
    public sealed class GlobalConfiguration : IGoogleAnalyticsGlobalConfiguration
    {
        public GlobalConfiguration() { }

        public bool OptOut
        {
            get; set;
        }

        public bool Enable
        {
            get; set;
        }

        public bool DryRun
        {
            get; set;
        }

        public int DispatchInterval
        {
            get; set;
        }

        public LogLevel LogLevel
        {
            get; set;
        }

        public bool LogHits
        {
            get; set;
        }
    }
}
