/*
 * Gives value equality for IRcAppBlob that leaves Timestamp out. Two blobs with the same software
 * name, software version, blob version and left and right configurations are equal even if they
 * were written at different times. The configurations are compared side by side through
 * HiFittingConfigurationEqualityComparer.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;

namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes.EqualityComparers
{
    public class RcAppBlobTimestampAgnosticEqualityComparer : IEqualityComparer<IRcAppBlob>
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

            // These are the same scalar checks as in RcAppBlobEqualityComparer, without Timestamp.
            result &= x.FittingSoftwareName == y.FittingSoftwareName;
            result &= x.FittingSoftwareVersion == y.FittingSoftwareVersion;
            result &= x.RcAppBlobVersion == y.RcAppBlobVersion;

            // Left is matched with left and right with right. A null side equals only another null
            // side.
            result &= hiFittingConfigurationEqualityComparer.Equals(x.HiFittingConfigurations.ItemLeft, y.HiFittingConfigurations.ItemLeft);
            result &= hiFittingConfigurationEqualityComparer.Equals(x.HiFittingConfigurations.ItemRight, y.HiFittingConfigurations.ItemRight);

            return result;
        }

        /// <summary>
        /// Timestamp is left out here as well, matching Equals; the left and right configurations
        /// are hashed by content.
        /// </summary>
        public int GetHashCode(IRcAppBlob rcAppBlob)
        {
            // Seed 199 and multiplier 127 differ from RcAppBlobEqualityComparer's values. Hashes
            // from the two comparers are therefore not interchangeable, even for blobs that both
            // comparers call equal.
            var hashCode = 199;

            hashCode = (hashCode * 127) + rcAppBlob.FittingSoftwareName.GetHashCode();
            hashCode = (hashCode * 127) + rcAppBlob.FittingSoftwareVersion.GetHashCode();
            hashCode = (hashCode * 127) + rcAppBlob.RcAppBlobVersion.GetHashCode();
            var hiFittingConfigurationEqualityComparer = new HiFittingConfigurationEqualityComparer();
            hashCode = (hashCode * 127) + hiFittingConfigurationEqualityComparer.GetHashCode(rcAppBlob.HiFittingConfigurations.ItemLeft);
            hashCode = (hashCode * 127) + hiFittingConfigurationEqualityComparer.GetHashCode(rcAppBlob.HiFittingConfigurations.ItemRight);

            return hashCode;
        }
    }
}
