/*
 * Root object that the analytics configuration XML is deserialized into. The members marked
 * XmlIgnore expose the serialized properties through the configuration interface.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using AppAnalyticLoggerType = Norlebex.MobileApps.Analytics.AnalyticLoggerType;

namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration.Serialization.DataTransfer
{
    public sealed class GoogleAnalyticsConfiguration : IGoogleAnalyticsConfiguration
    {
        public GoogleAnalyticsConfiguration() { }

        [XmlIgnore]
        public IGoogleAnalyticsGlobalConfiguration GlobalConfiguration
        {
            get { return GlobalConfigurationSerializedProperty; }
        }

        [XmlIgnore]
        public IEnumerable<IGoogleAnalyticsTrackerConfiguration> TrackerConfigurations
        {
            // Evaluated lazily on every enumeration: entries whose IsConfigurationEnabled is false
            // are dropped, and each remaining entry is copied into a new object, so repeated
            // enumerations return different instances. The serialized list must be non-null,
            // because Where throws ArgumentNullException on null.
            get
            {
                return TrackerConfigurationsSerializedProperty
                    .Where(t => t.IsConfigurationEnabled)
                    .Select(t => t.ToTrackerConfiguration());
            }
        }

        [XmlAttribute]
        public bool Enabled { get; set; }

        [XmlElement(ElementName = "GlobalConfiguration")]
        public GlobalConfiguration GlobalConfigurationSerializedProperty { get; set; }

        [XmlArray("TrackerConfigurations")]
        [XmlArrayItem("TrackerConfiguration")]
        public List<GoogleAnalyticsTrackerSerializedConfiguration> TrackerConfigurationsSerializedProperty { get; set; }
    }
}
