/*
 * One tracker entry as it appears in the XML, with two attributes added on top of the shared
 * tracker settings.
 */
using System.Xml.Serialization;
using AppAnalyticLoggerType = Norlebex.MobileApps.Analytics.AnalyticLoggerType;

namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration.Serialization.DataTransfer
{
    public sealed class GoogleAnalyticsTrackerSerializedConfiguration : GoogleAnalyticsTrackerConfiguration, IGoogleAnalyticsTrackerSerializedConfiguration
    {
        public GoogleAnalyticsTrackerSerializedConfiguration() { }

        /// <summary>
        /// Entries with this attribute false are filtered out by
        /// GoogleAnalyticsConfiguration.TrackerConfigurations before they are validated or looked
        /// up.
        /// </summary>
        [XmlAttribute]
        public bool IsConfigurationEnabled
        {
            get;
            set;
        }

        [XmlAttribute]
        public string Description { get; set; }

        /// <summary>
        /// Copies the six shared settings into a new base-class instance, so the returned object
        /// carries neither attribute and is not tied to this entry.
        /// </summary>
        public IGoogleAnalyticsTrackerConfiguration ToTrackerConfiguration()
        {
            return new GoogleAnalyticsTrackerConfiguration
                       {
                           Type = Type,
                           Identifier = Identifier,
                           EnabledByDefault = EnabledByDefault,
                           SessionTimeout = SessionTimeout,
                           Language = Language,
                           DispatchLocalHits = DispatchLocalHits
                       };
        }
    }
}
