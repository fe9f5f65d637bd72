/*
 * A loose equality for features, used by the program, streaming program and configuration
 * comparers. Two features are equal when they have the same runtime type and equal
 * HiFeatureConstraints, whatever other values they hold.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;

namespace Norlebex.MobileApps.FittingSerialization.IntegrationTest.Helpers
{
    internal class HiFeatureEqualityComparer : IEqualityComparer<IHiFeature>
    {
        public bool Equals(IHiFeature x, IHiFeature y)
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

            // Two CrosBalanceFeature objects with different MinStep values still compare equal
            // here, although their own Equals would call them unequal.
            result &= x.GetType() == y.GetType();
            result &= x.HiFeatureConstraints == y.HiFeatureConstraints;

            return result;
        }

        public int GetHashCode(IHiFeature hiFeature)
        {
            var hashCode = 251;

            // Hashes exactly the two things that Equals compares, so features it calls equal get
            // the same hash.
            hashCode = (hashCode * 13) + hiFeature.GetType().GetHashCode();
            hashCode = (hashCode * 13) + hiFeature.HiFeatureConstraints.GetHashCode();

            return hashCode;
        }
    }
}
