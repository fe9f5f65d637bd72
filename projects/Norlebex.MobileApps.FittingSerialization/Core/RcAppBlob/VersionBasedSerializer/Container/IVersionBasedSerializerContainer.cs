/*
 * Registry of version-specific serializers that resolves one either from a blob header or as the
 * one with the newest serialization version.
 */
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.Header;

namespace Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob.VersionBasedSerializer.Container
{
    public interface IVersionBasedSerializerContainer
    {
        void RegisterSerializer(IVersionBasedSerializer serializer);

        IVersionBasedSerializer ResolveSerializer(IRcAppBlobHeader header);

        IVersionBasedSerializer ResolveLatestSerializer();
    }
}
