/*
 * The abstract root of the feature types. It holds HiFeatureConstraints as protobuf field 2 and
 * registers the direct subtypes that protobuf-net writes, each under its include tag: 6, 3, 14 and
 * 16. Every subclass supplies its own Equals(IHiFeature).
 */
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;

namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal
{
    [ProtoContract]
    [ProtoInclude(6, typeof(HiStepFeature))]
    [ProtoInclude(3, typeof(HiEnumFeature<ZoomPosition>))]
    [ProtoInclude(14, typeof(MuteFeature))]
    [ProtoInclude(16, typeof(CrosMuteFeature))]
    internal abstract class HiFeature : IHiFeature
    {
        protected HiFeature()
        {
        }

        protected HiFeature(HiFeatureConstraints hiFeatureConstraints)
        {
            HiFeatureConstraints = hiFeatureConstraints;
        }

        [ProtoMember(2)]
        public HiFeatureConstraints HiFeatureConstraints { get; set; }

        public abstract bool Equals(IHiFeature other);
    }
}
