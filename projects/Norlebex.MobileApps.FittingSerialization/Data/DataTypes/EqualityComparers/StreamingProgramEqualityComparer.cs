/*
 * Compares two IStreamingProgram instances on StreamingProgramAccessType and on their HiFeatures
 * in order. Each feature is matched by HiFeatureEqualityComparer on type and constraints.
 */
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.IntegrationTest.Helpers;

namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes.EqualityComparers
{
    internal class StreamingProgramEqualityComparer : IEqualityComparer<IStreamingProgram>
    {
        public bool Equals(IStreamingProgram x, IStreamingProgram y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            var hiFeatureEqualityComparer = new HiFeatureEqualityComparer();

            var result = true;

            result &= x.StreamingProgramAccessType == y.StreamingProgramAccessType;

            // An empty feature list on both sides counts as equal. Lists of different lengths are
            // always unequal.
            result &= x.HiFeatures.SequenceEqual(y.HiFeatures, hiFeatureEqualityComparer);

            return result;
        }

        public int GetHashCode(IStreamingProgram program)
        {
            // For access type A with three features, the hash is (449 * 17 + hash of A) * 17 + 3.
            var hashCode = 449;

            hashCode = (hashCode * 17) + program.StreamingProgramAccessType.GetHashCode();
            // Feature count of the collection, consistent with the content comparison in Equals.
            hashCode = (hashCode * 17) + program.HiFeatures.Count();

            return hashCode;
        }
    }
}
