/*
 * Converts web service configuration to and from XML with XmlSerializer. Both Try methods log an
 * error and return false when serialization itself fails. Only the concrete
 * DataTransfer.WebServiceConfiguration type is handled: serializing any other implementation
 * throws instead of returning false, and deserializing always produces that concrete type.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Web.Configuration.Serialization.DataTransfer;

namespace Norlebex.MobileApps.Web.Configuration.Serialization
{
    public sealed class WebServiceConfigurationSerializer : IWebServiceConfigurationSerializer
    {
        public WebServiceConfigurationSerializer()
        {
        }

        #region IWebServiceConfigurationSerializer

        public bool TrySerialize(IWebServiceConfiguration data, out string xml)
        {
            xml = null;

            var supportMediaServiceConfiguration = data as DataTransfer.WebServiceConfiguration;
            if (supportMediaServiceConfiguration == null)
            {
                // The type check sits outside the try block, so an unsupported implementation
                // throws to the caller instead of being logged and returning false.
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                    "Invalid type of: '{0}' expecting type of '{1}'",
                    data.GetType().Name,
                    typeof(DataTransfer.WebServiceConfiguration).Name));
            }

            try
            {
                xml = Serialize(supportMediaServiceConfiguration);
                return true;
            }
            catch (Exception ex)
            {
                // Every exception is caught here, so any failure while serializing leaves xml null
                // and returns false.
                LogService.Log(this, LogSeverity.Error, "Failed to serialize: '{0}':", ex);
                return false;
            }
        }

        public bool TryDeserialize(string xml, out IWebServiceConfiguration data)
        {
            data = null;
            try
            {
                // Malformed XML, a null string or an unexpected root element each throw inside the
                // try, so the method returns false with data left null.
                data = Deserialize<DataTransfer.WebServiceConfiguration>(xml);
                return true;
            }
            catch (Exception ex)
            {
                LogService.Log(this, LogSeverity.Error, "Failed to deserialize: '{0}':", ex);
                return false;
            }
        }

        #endregion

        private string Serialize<TData>(TData data)
        {
            using (var memoryStream = new MemoryStream())
            using (var streamReader = new StreamReader(memoryStream))
            {
                var serializer = new XmlSerializer(typeof(TData));
                serializer.Serialize(memoryStream, data);

                // The serializer leaves the stream positioned at its end; without this rewind,
                // ReadToEnd would return an empty string.
                memoryStream.Position = 0;
                return streamReader.ReadToEnd();
            }
        }

        private TData Deserialize<TData>(string xml)
        {
            using (var textReader = new StringReader(xml))
            {
                var serializer = new XmlSerializer(typeof(TData));
                return (TData)serializer.Deserialize(textReader);
            }
        }
    }
}
