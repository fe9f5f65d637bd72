/*
 * Adapts an RcAppBlobSerializer instance to ISerializerCore; VersionBasedSerializerA uses it as
 * its default core.
 */
using System.IO;
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.VersionBasedSerializer;

namespace Norlebex.MobileApps.FittingSerialization.Core.Serialization
{
    internal class ProtocolBufferSerializer : ISerializerCore
    {
        #region Fields

        private readonly RcAppBlobSerializer _serializer = new RcAppBlobSerializer();

        #endregion

        #region Implementation of ISerializerCore

        public void Serialize<T>(Stream destination, T instance) where T : class
        {
            _serializer.Serialize(destination, instance);
        }

        public T Deserialize<T>(Stream source) where T : class
        {
            // Passes null as the second argument along with the requested type; the as cast turns
            // a result of any other type into null instead of throwing.
            var result = _serializer.Deserialize(source, null, typeof(T)) as T;
            return result;
        }

        #endregion
    }
}
