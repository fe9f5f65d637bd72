/*
 * Turns ISerializableDemoData objects into XML strings and back with DataContractSerializer, using
 * the static type TData as the contract. The Try methods wrap the private Serialize and
 * Deserialize. On failure they catch any exception, log it with the type name and return false
 * instead of throwing.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization
{
    public sealed class DemoDataSerializer : IDemoDataSerializer
    {
        public bool TrySerialize<TData>(TData data, out string xml) where TData : ISerializableDemoData
        {
            // Set before the try so the out value is null whenever false is returned.
            xml = null;
            try
            {
                xml = Serialize(data);
                return true;
            }
            catch (Exception exception)
            {
                LogService.Log(this, LogSeverity.Error,
                               "Failed to serialize type '{0}': '{1}'", typeof (TData).Name, exception);
                return false;
            }
        }

        public bool TryDeserialize<TData>(string xml, out TData data) where TData : ISerializableDemoData
        {
            // On failure the caller gets default(TData), which is null for reference types.
            data = default(TData);
            try
            {
                data = Deserialize<TData>(xml);
                return true;
            }
            catch (Exception exception)
            {
                LogService.Log(this, LogSeverity.Error,
                               "Failed to deserialize type '{0}': '{1}'", typeof (TData).Name, exception);
                return false;
            }
        }

        private string Serialize<TData>(TData data)
            where TData : ISerializableDemoData
        {
            using (var xmlStream = new MemoryStream())
            {
                // The reader wraps the same stream the serializer writes into; disposing it also
                // closes that stream.
                using (var reader = new StreamReader(xmlStream))
                {
                    var serializer = new DataContractSerializer(typeof (TData));
                    serializer.WriteObject(xmlStream, data);
                    // WriteObject leaves the position at the end, so the stream is rewound before
                    // the whole XML is read back as text.
                    xmlStream.Position = 0;
                    return reader.ReadToEnd();
                }
            }
        }

        private TData Deserialize<TData>(string xml)
            where TData : ISerializableDemoData
        {
            using (Stream xmlStream = new MemoryStream())
            {
                // Encodes the string as UTF-8 into a memory stream and rewinds it, so ReadObject
                // parses from the first byte.
                var bytes = System.Text.Encoding.UTF8.GetBytes(xml);
                xmlStream.Write(bytes, 0, bytes.Length);
                xmlStream.Position = 0;
                var serializer = new DataContractSerializer(typeof (TData));
                // The cast throws if the XML holds a different root type; TryDeserialize turns
                // that into a logged false.
                return (TData)serializer.ReadObject(xmlStream);
            }
        }
    }
}
