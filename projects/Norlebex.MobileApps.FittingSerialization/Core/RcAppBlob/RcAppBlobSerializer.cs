/*
 * Builds an RcAppBlobSerializerBase whose constructor registers a VersionBasedSerializerA, given
 * GZip compression, in VersionBasedSerializerContainer.
 */
using Norlebex.MobileApps.FittingSerialization.Core.Compression;
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.VersionBasedSerializer;

namespace Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob
{
    public sealed class RcAppBlobSerializer : RcAppBlobSerializerBase
    {
        public RcAppBlobSerializer()
        {
            // Registration runs on every construction.
            VersionBasedSerializerContainer.RegisterSerializer(new VersionBasedSerializerA(new GZipCompression()));
        }
    }
}
