/*
 * protobuf-net skips tags a contract does not declare, so reading a full blob through this
 * contract decodes only the compatibility data. The concrete type is
 * RcAppBlobApplicationCompatibilityInfoOnly at subtype field 1.
 */
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.DataTypes;

namespace Norlebex.MobileApps.FittingSerialization.Data.Interfaces
{
    /// <summary>
    /// Used to deserialize ApplicationCompatibilityInfo only.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(1, typeof(RcAppBlobApplicationCompatibilityInfoOnly))]
    internal interface IRcAppBlobApplicationCompatibilityInfoOnly
    {
        IApplicationCompatibilityInfo ApplicationCompatibilityInfo { get; }
    }
}
