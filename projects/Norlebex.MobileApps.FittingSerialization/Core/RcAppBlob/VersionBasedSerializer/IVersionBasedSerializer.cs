/*
 * Contract for a serializer bound to one SerializationVersion. It decides from a header whether it
 * can read a blob, writes and reads whole blobs, and extracts the fitting serialization version or
 * compatibility info from a MemoryStream.
 */
using System;
using System.IO;
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.Header;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;

namespace Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.VersionBasedSerializer
{
    public interface IVersionBasedSerializer
    {
        #region Properties

        Version SerializationVersion { get; }

        #endregion

        #region Methods

        Version GetFittingSerializationVersion(IRcAppBlobHeader header, MemoryStream stream);

        IApplicationCompatibilityInfo GetApplicationCompatibilityInfo(MemoryStream stream);

        bool CanDeserialize(IRcAppBlobHeader header);

        void Serialize(IRcAppBlob rcAppBlob, Stream stream);

        IRcAppBlob Deserialize(Stream stream);

        #endregion
    }
}
