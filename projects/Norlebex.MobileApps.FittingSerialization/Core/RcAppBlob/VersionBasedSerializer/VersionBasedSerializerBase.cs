/*
 * Shared base for version-specific serializers. It stores the serializer core and header
 * serializer passed by derived classes and supplies defaults. A header is accepted only when its
 * scheme version equals SerializationVersion exactly, and the fitting version is taken straight
 * from the header without reading the stream. Derived classes override these when a format needs
 * more, as VersionBasedSerializerA does for legacy headers.
 */
using System;
using System.IO;
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.Header;
using Norlebex.MobileApps.FittingSerialization.Core.Serialization;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;

namespace Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.VersionBasedSerializer
{
    internal abstract class VersionBasedSerializerBase : IVersionBasedSerializer
    {
        public abstract Version SerializationVersion { get; }

        public abstract IApplicationCompatibilityInfo GetApplicationCompatibilityInfo(MemoryStream stream);

        public abstract void Serialize(IRcAppBlob rcAppBlob, Stream stream);

        public abstract IRcAppBlob Deserialize(Stream stream);

        protected VersionBasedSerializerBase(ISerializerCore serializerCore, IRcAppBlobHeaderSerializer rcAppBlobHeaderSerializer)
        {
            SerializerCore = Guard.ArgumentNotNull(serializerCore, "serializerCore");
            RcAppBlobHeaderSerializer = Guard.ArgumentNotNull(rcAppBlobHeaderSerializer, "rcAppBlobHeaderSerializer");
        }

        /// <summary>
        /// Set once in the constructor; the private setters keep derived classes from replacing
        /// them.
        /// </summary>
        protected ISerializerCore SerializerCore { get; private set; }

        protected IRcAppBlobHeaderSerializer RcAppBlobHeaderSerializer { get; private set; }

        public virtual Version GetFittingSerializationVersion(IRcAppBlobHeader header, MemoryStream stream)
        {
            return header.FittingSerializationVersion;
        }

        public virtual bool CanDeserialize(IRcAppBlobHeader header)
        {
            return header.SerializationVersion.Equals(SerializationVersion);
        }
    }
}
