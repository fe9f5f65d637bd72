/*
 * Compares two IHiFittingConfiguration instances by value. The four scalar properties are compared
 * with ==, then Programs, StreamingPrograms and GlobalFeatures are compared element by element and
 * in order, each with its own comparer. Both RcAppBlob comparers use this class for the left and
 * right configurations.
 */
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.IntegrationTest.Helpers;

namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes.EqualityComparers
{
    internal class HiFittingConfigurationEqualityComparer : IEqualityComparer<IHiFittingConfiguration>
    {
        public bool Equals(IHiFittingConfiguration x, IHiFittingConfiguration y)
        {
            // The same reference counts as equal, and that includes two nulls. If exactly one side
            // is null, the result is unequal.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // Each check is folded into result with &= rather than returning early, so every
            // collection is still walked after a mismatch.
            var result = true;

            var programEqualityComparer = new ProgramEqualityComparer();
            var streamingProgramEqualityComparer = new StreamingProgramEqualityComparer();
            var hiFeatureEqualityComparer = new HiFeatureEqualityComparer();

            result &= x.HiType == y.HiType;
            result &= x.HiVersion == y.HiVersion;
            result &= x.PrivateLabel == y.PrivateLabel;
            result &= x.Side == y.Side;

            // SequenceEqual needs the same count and the same order, so [A, B] against [B, A] is
            // unequal even though both hold the same programs.
            result &= x.Programs.SequenceEqual(y.Programs, programEqualityComparer);
            result &= x.StreamingPrograms.SequenceEqual(y.StreamingPrograms, streamingProgramEqualityComparer);
            result &= x.GlobalFeatures.SequenceEqual(y.GlobalFeatures, hiFeatureEqualityComparer);

            return result;
        }

        /// <summary>
        /// Collections contribute their counts, so configurations that Equals calls equal hash alike;
        /// a missing configuration, which Equals also accepts, hashes to 0.
        /// </summary>
        public int GetHashCode(IHiFittingConfiguration hiFittingConfiguration)
        {
            if (hiFittingConfiguration == null)
            {
                return 0;
            }

            // Starting from 271, each field is folded in as hash * 31 + value. The position of a
            // field therefore affects the result.
            var hashCode = 271;

            hashCode = (hashCode * 31) + hiFittingConfiguration.HiType.GetHashCode();
            hashCode = (hashCode * 31) + hiFittingConfiguration.HiVersion.GetHashCode();
            hashCode = (hashCode * 31) + hiFittingConfiguration.PrivateLabel.GetHashCode();
            hashCode = (hashCode * 31) + hiFittingConfiguration.Side.GetHashCode();
            hashCode = (hashCode * 31) + hiFittingConfiguration.Programs.Count();
            hashCode = (hashCode * 31) + hiFittingConfiguration.StreamingPrograms.Count();
            hashCode = (hashCode * 31) + hiFittingConfiguration.GlobalFeatures.Count();

            return hashCode;
        }
    }
}
