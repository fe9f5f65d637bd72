/*
 * An abstract base for features described by a stepped range. MinStep, MaxStep, InitialStep and
 * StepSize are protobuf fields 7 to 10. CrosBalanceFeature, OutputFeature and SmartFocusFeature
 * are registered as subtypes under tags 18, 11 and 12.
 */
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;

namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal
{
    [ProtoContract]
    [ProtoInclude(18, typeof(CrosBalanceFeature))]
    [ProtoInclude(11, typeof(OutputFeature))]
    [ProtoInclude(12, typeof(SmartFocusFeature))]
    internal abstract class HiStepFeature : HiFeature, IHiStepFeature
    {
        protected HiStepFeature()
        {
        }

        /// <summary>
        /// Subclasses pass all four step values through this constructor, which stores them as
        /// given. CrosBalanceFeature forwards its own constructor arguments unchanged.
        /// </summary>
        protected HiStepFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep, int stepSize)
            : base(hiFeatureConstraints)
        {
            MinStep = minStep;
            MaxStep = maxStep;
            InitialStep = initialStep;
            StepSize = stepSize;
        }

        [ProtoMember(7)]
        public int MinStep { get; set; }

        [ProtoMember(8)]
        public int MaxStep { get; set; }

        [ProtoMember(9)]
        public int InitialStep { get; set; }

        [ProtoMember(10)]
        public int StepSize { get; set; }
    }
}
