/*
 * Base contract for every feature, carrying constraint flags and equality. protobuf-net serializes
 * it as HiFeature through subtype field 1.
 */
using System;
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;

namespace Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal
{
    [ProtoContract]
    [ProtoInclude(1, typeof(HiFeature))]
    public interface IHiFeature : IEquatable<IHiFeature>
    {
        HiFeatureConstraints HiFeatureConstraints { get; }
    }
}
