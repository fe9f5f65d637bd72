/*
 * Converts the configuration root to and from XML with XmlSerializer. Both directions are wrapped
 * in Try methods that log any exception at error severity and return false instead of throwing.
 * TrySerialize first insists on the concrete data-transfer type. Deserialization reads through an
 * XmlReader that prohibits DTDs.
 */
using Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration.Serialization.DataTransfer;
using Norlebex.MobileApps.Core.Logging;
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration.Serialization
{
    public sealed class GoogleAnalyticsConfigurationSerializer : IGoogleAnalyticsConfigurationSerializer
    {
        public GoogleAnalyticsConfigurationSerializer()
        { }

        public bool TrySerialize(IGoogleAnalyticsConfiguration data, out string xml)
        {
            xml = null;

            // Any implementation other than the concrete data-transfer class throws here instead
            // of returning false. A null argument also enters this branch, where data.GetType()
            // throws NullReferenceException.
            if (data as DataTransfer.GoogleAnalyticsConfiguration == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture, "Invalid type of: '{0}' expecting type of '{1}'",
                    data.GetType().Name, typeof(DataTransfer.GoogleAnalyticsConfiguration).Name));
            }

            try
            {
                xml = Serialize((DataTransfer.GoogleAnalyticsConfiguration)data);
                return true;
            }
            catch (Exception e)
            {
                LogService.Log(this, LogSeverity.Error, "Failed to serialize: '{0}':", e);
                return false;
            }
        }

        /// <summary>
        /// Every exception is caught here, including the ArgumentNullException that StringReader
        /// raises for null text and the InvalidOperationException that XmlSerializer raises for
        /// malformed or mismatched XML. In each case data stays null.
        /// </summary>
        public bool TryDeserialize(string xml, out IGoogleAnalyticsConfiguration data)
        {
            data = null;

            try
            {
                data = Deserialize<DataTransfer.GoogleAnalyticsConfiguration>(xml);
                return true;
            }
            catch (Exception e)
            {
                LogService.Log(this, LogSeverity.Error, "Failed to deserialize: '{0}'", e);
                return false;
            }
        }

        /// <summary>
        /// Serializes into a memory stream, then reads the bytes back as text through the
        /// StreamReader.
        /// </summary>
        private string Serialize<TData>(TData data)
        {
            using (var stream = new MemoryStream())
            {
                using (var streamReader = new StreamReader(stream))
                {
                    var serializer = new XmlSerializer(typeof(TData));
                    serializer.Serialize(stream, data);
                    // Rewinding is required because serialization leaves the position at the end;
                    // without it, ReadToEnd would return an empty string.
                    stream.Position = 0;
                    return streamReader.ReadToEnd();
                }
            }
        }

        private TData Deserialize<TData>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                // With DtdProcessing.Prohibit, any input containing a DTD raises an exception,
                // which TryDeserialize reports as a failed deserialization.
                using (var xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
                {
                    var deserializer = new XmlSerializer(typeof(TData));
                    return (TData)deserializer.Deserialize(xmlReader);
                }
            }
        }
    }
}
