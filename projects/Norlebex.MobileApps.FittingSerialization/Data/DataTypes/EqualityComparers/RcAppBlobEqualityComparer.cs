/*
 * Gives full value equality for IRcAppBlob. It compares the fitting software name and version, the
 * blob version and Timestamp, then the left and right configurations through
 * HiFittingConfigurationEqualityComparer. Unlike RcAppBlobTimestampAgnosticEqualityComparer, this
 * comparer treats two blobs that differ only in Timestamp as unequal.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;

namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes.EqualityComparers
{
    public sealed class RcAppBlobEqualityComparer : IEqualityComparer<IRcAppBlob>
    {
        public bool Equals(IRcAppBlob x, IRcAppBlob y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            var result = true;

            var hiFittingConfigurationEqualityComparer = new HiFittingConfigurationEqualityComparer();

            result &= x.FittingSoftwareName == y.FittingSoftwareName;
            result &= x.FittingSoftwareVersion == y.FittingSoftwareVersion;
            result &= x.RcAppBlobVersion == y.RcAppBlobVersion;
            result &= x.Timestamp == y.Timestamp;

            // Left is compared only with left and right only with right, so a blob whose two sides
            // are swapped is unequal. The nested comparer treats two nulls as equal, so a blob
            // missing one side can still equal another blob missing the same side.
            result &= hiFittingConfigurationEqualityComparer.Equals(x.HiFittingConfigurations.ItemLeft, y.HiFittingConfigurations.ItemLeft);
            result &= hiFittingConfigurationEqualityComparer.Equals(x.HiFittingConfigurations.ItemRight, y.HiFittingConfigurations.ItemRight);

            return result;
        }

        public int GetHashCode(IRcAppBlob rcAppBlob)
        {
            // This uses seed 113 and multiplier 37. The four scalar fields are folded in first,
            // then the two configuration hashes, and a missing side contributes 0.
            var hashCode = 113;

            hashCode = (hashCode * 37) + rcAppBlob.FittingSoftwareName.GetHashCode();
            hashCode = (hashCode * 37) + rcAppBlob.FittingSoftwareVersion.GetHashCode();
            hashCode = (hashCode * 37) + rcAppBlob.RcAppBlobVersion.GetHashCode();
            hashCode = (hashCode * 37) + rcAppBlob.Timestamp.GetHashCode();
            // Hashes the left and right items with the nested comparer, so it follows Equals.
            var hiFittingConfigurationEqualityComparer = new HiFittingConfigurationEqualityComparer();
            hashCode = (hashCode * 37) + hiFittingConfigurationEqualityComparer.GetHashCode(rcAppBlob.HiFittingConfigurations.ItemLeft);
            hashCode = (hashCode * 37) + hiFittingConfigurationEqualityComparer.GetHashCode(rcAppBlob.HiFittingConfigurations.ItemRight);

            return hashCode;
        }
    }
}
