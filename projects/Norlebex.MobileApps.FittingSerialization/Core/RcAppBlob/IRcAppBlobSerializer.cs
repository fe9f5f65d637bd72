/*
 * Top-level contract for writing and reading whole blobs. It adds inspection calls that take a
 * MemoryStream and report the fitting serialization version, application compatibility, or whether
 * deserialization is possible at all.
 */
using System;
using System.IO;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;

namespace Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob
{
    public interface IRcAppBlobSerializer
    {
        #region Properties

        Version FittingSerializationVersion { get; }

        #endregion

        #region Methods

        Version GetFittingSerializationVersion(MemoryStream stream);

        IApplicationCompatibilityResult GetApplicationVersionCompatibility(ApplicationIdentifier applicationIdentifier, MemoryStream stream);

        bool ValidateIfDeserializationIsPossible(MemoryStream stream);

        void Serialize(IRcAppBlob rcAppBlob, Stream stream);

        IRcAppBlob Deserialize(Stream stream);

        #endregion
    }
}
