/*
 * A step-based feature, with min, max, initial and step size taken from HiStepFeature, that has
 * value equality. Two instances are equal when their HiFeatureConstraints and all four step values
 * match. Each Equals overload funnels into Equals(CrosBalanceFeature), and GetHashCode folds in
 * the same five values, so it agrees with Equals.
 */
using System;
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;

namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures
{
    [ProtoContract]
    internal sealed class CrosBalanceFeature : HiStepFeature, ICrosBalanceFeature, IEquatable<CrosBalanceFeature>
    {
        /// <summary>
        /// protobuf-net can use this constructor. It leaves the four steps at 0 and the constraints
        /// at their type's default.
        /// </summary>
        public CrosBalanceFeature()
        {
        }

        public CrosBalanceFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep,
                                  int stepSize) : base(hiFeatureConstraints, minStep, maxStep, initialStep, stepSize)
        {
        }

        public override bool Equals(IHiFeature hiFeature)
        {
            if (hiFeature == null)
            {
                return false;
            }

            // The as cast gives null for any other feature type, and the typed overload treats
            // null as unequal. A CrosMuteFeature with the same constraints therefore never equals
            // this object.
            return Equals(hiFeature as CrosBalanceFeature);
        }

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Equals(other as CrosBalanceFeature);
        }

        public bool Equals(CrosBalanceFeature other)
        {
            if (other == null)
            {
                return false;
            }

            // All five checks run, each folded into result with &=.
            var result = true;

            result &= HiFeatureConstraints == other.HiFeatureConstraints;
            result &= MinStep == other.MinStep;
            result &= MaxStep == other.MaxStep;
            result &= InitialStep == other.InitialStep;
            result &= StepSize == other.StepSize;

            return result;
        }

        public override int GetHashCode()
        {
            // With constraints hash c and steps MinStep 0, MaxStep 10, InitialStep 5 and StepSize
            // 1, the hash is ((((521 * 487 + c) * 487 + 0) * 487 + 10) * 487 + 5) * 487 + 1.
            var hashCode = 521;

            hashCode = (hashCode * 487) + HiFeatureConstraints.GetHashCode();
            hashCode = (hashCode * 487) + MinStep.GetHashCode();
            hashCode = (hashCode * 487) + MaxStep.GetHashCode();
            hashCode = (hashCode * 487) + InitialStep.GetHashCode();
            hashCode = (hashCode * 487) + StepSize.GetHashCode();

            return hashCode;
        }
    }
}
