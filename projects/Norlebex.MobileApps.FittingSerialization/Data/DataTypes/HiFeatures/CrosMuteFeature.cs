/*
 * A feature that adds one flag, CanMicBeMuted, to the HiFeatureConstraints from HiFeature, with
 * value equality over those two values. protobuf-net writes it as a subtype of HiFeature under
 * include tag 16, and the flag is its own field 17. GetHashCode covers the same two values that
 * Equals checks.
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
    internal sealed class CrosMuteFeature : HiFeature, ICrosMuteFeature, IEquatable<CrosMuteFeature>
    {
        public CrosMuteFeature()
        {
        }

        public CrosMuteFeature(HiFeatureConstraints hiFeatureConstraints, bool canMicBeMuted)
            : base(hiFeatureConstraints)
        {
            CanMicBeMuted = canMicBeMuted;
        }

        /// <summary>
        /// Field number 17 is part of the wire format. If it changes, data written earlier no
        /// longer maps onto this property.
        /// </summary>
        [ProtoMember(17)]
        public bool CanMicBeMuted { get; set; }

        public override bool Equals(IHiFeature hiFeature)
        {
            if (hiFeature == null)
            {
                return false;
            }

            // Any other feature type casts to null and so compares unequal, even when its
            // constraints are the same.
            return Equals(hiFeature as CrosMuteFeature);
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

            return Equals(other as CrosMuteFeature);
        }

        public bool Equals(CrosMuteFeature other)
        {
            if (other == null)
            {
                return false;
            }

            var result = true;

            result &= HiFeatureConstraints == other.HiFeatureConstraints;
            result &= CanMicBeMuted == other.CanMicBeMuted;

            return result;
        }

        public override int GetHashCode()
        {
            // With constraints hash c and the flag set, the hash is (563 * 461 + c) * 461 + 1,
            // because bool hashes to 1 for true and 0 for false.
            var hashCode = 563;

            hashCode = (hashCode * 461) + HiFeatureConstraints.GetHashCode();
            hashCode = (hashCode * 461) + CanMicBeMuted.GetHashCode();

            return hashCode;
        }
    }
}
