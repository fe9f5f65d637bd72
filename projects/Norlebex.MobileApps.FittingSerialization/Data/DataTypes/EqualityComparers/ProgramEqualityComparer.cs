/*
 * Compares two IProgram instances by value. Five scalar properties are compared with ==, and the
 * HiFeatures sequences are compared in order through HiFeatureEqualityComparer, which matches
 * features on type and constraints only. HiFittingConfigurationEqualityComparer uses this class
 * for Programs.
 */
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.IntegrationTest.Helpers;

namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes.EqualityComparers
{
    internal class ProgramEqualityComparer : IEqualityComparer<IProgram>
    {
        public bool Equals(IProgram x, IProgram y)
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

            result &= x.IsStartupProgram == y.IsStartupProgram;
            result &= x.IconId == y.IconId;
            result &= x.ProgramType == y.ProgramType;
            result &= x.TogglePosition == y.TogglePosition;
            result &= x.TranslatedCustomName == y.TranslatedCustomName;

            // Two programs whose features have the same types and constraints, in the same order,
            // count as equal here even if the features' other values, such as step ranges, differ.
            result &= x.HiFeatures.SequenceEqual(y.HiFeatures, hiFeatureEqualityComparer);

            return result;
        }

        public int GetHashCode(IProgram program)
        {
            // This uses seed 449 and multiplier 17, like StreamingProgramEqualityComparer. A
            // program's hash builds on the five scalar values and then adds the feature count.
            var hashCode = 449;

            hashCode = (hashCode * 17) + program.IsStartupProgram.GetHashCode();
            hashCode = (hashCode * 17) + program.IconId.GetHashCode();
            hashCode = (hashCode * 17) + program.ProgramType.GetHashCode();
            hashCode = (hashCode * 17) + program.TogglePosition.GetHashCode();
            hashCode = (hashCode * 17) + program.TranslatedCustomName.GetHashCode();
            // Feature count of the list, consistent with the content comparison in Equals.
            hashCode = (hashCode * 17) + program.HiFeatures.Count();

            return hashCode;
        }
    }
}
