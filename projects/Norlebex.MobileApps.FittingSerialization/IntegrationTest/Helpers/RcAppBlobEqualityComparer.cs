using System;
using System.Collections.Generic;

using Norlebex.MobileApps.FittingSerialization.Data.DataTypes.EqualityComparers;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;

namespace Norlebex.MobileApps.FittingSerialization.IntegrationTest.Helpers
{
    /// <summary>
    /// Implements IEqualityComparer for IRcAppBlob interface.
    /// </summary>
    /// <remarks>
    /// This was introduced due to "The best overloaded method match for 'NUnit.Framework.Assert.AreEqual(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IRcAppBlob, Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IRcAppBlob, System.Collections.Generic.IEqualityComparer<Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IRcAppBlob>)' has some invalid arguments"
    /// </remarks>
    internal class RcAppBlobEqualityComparer : IEqualityComparer<IRcAppBlob>
    {
        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object of type IRcAppBlob to compare.</param>
        /// <param name="y">The second object of type IRcAppBlob to compare.</param>
        /// <returns>
        /// true if the specified objects are equal; otherwise, false.
        /// </returns>
        public bool Equals(IRcAppBlob x, IRcAppBlob y)
        {
            // If the objects refer to the same instance, they are equal.
            if (object.ReferenceEquals(x, y))
            {
                return true;
            }

            // If a pair of objects is a null reference, they are not equal.
            if (x == null || y == null)
            {
                return false;
            }

            // Initialize sum for comparing individual members
            bool equals = true;

            // A new configuration comparer is created on every call.
            HiFittingConfigurationEqualityComparer configCmp = new HiFittingConfigurationEqualityComparer();

            // The non-short-circuit &= runs every comparison even after a mismatch, so every
            // property is read on both records.
            equals &= x.FittingSoftwareName == y.FittingSoftwareName;
            equals &= x.FittingSoftwareVersion == y.FittingSoftwareVersion;
            equals &= x.RcAppBlobVersion == y.RcAppBlobVersion;
            equals &= x.Timestamp == y.Timestamp;
            // Both records must have non-null HiFittingConfigurations, or this throws; left and
            // right sides are compared separately with the configuration comparer.
            equals &= configCmp.Equals(x.HiFittingConfigurations.ItemLeft, y.HiFittingConfigurations.ItemLeft);
            equals &= configCmp.Equals(x.HiFittingConfigurations.ItemRight, y.HiFittingConfigurations.ItemRight);

            return equals;
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="rcAppBlob">The object of type IRcAppBlob for which a hash code is to be returned.</param>
        /// <returns>A hash code for the specified object.</returns>
        public int GetHashCode(IRcAppBlob rcAppBlob)
        {
            // Unlike Equals, there is no null check: a null record or a null FittingSoftwareName
            // throws here.
            int hashCode = 113;

            // Use prime numbers, due to the math operations defined for them.
            hashCode = (hashCode * 37) + rcAppBlob.FittingSoftwareName.GetHashCode();
            // Each step multiplies by 37 and adds the next hash, for example 113 * 37 = 4181
            // before the first addition. Overflow wraps around in the default unchecked context
            // and would throw only under checked arithmetic.
            hashCode = (hashCode * 37) + rcAppBlob.FittingSoftwareVersion.GetHashCode();
            hashCode = (hashCode * 37) + rcAppBlob.RcAppBlobVersion.GetHashCode();
            hashCode = (hashCode * 37) + rcAppBlob.Timestamp.GetHashCode();
            // Left and right are hashed with the configuration comparer, so the hash follows Equals.
            HiFittingConfigurationEqualityComparer configCmp = new HiFittingConfigurationEqualityComparer();
            hashCode = (hashCode * 37) + configCmp.GetHashCode(rcAppBlob.HiFittingConfigurations.ItemLeft);
            hashCode = (hashCode * 37) + configCmp.GetHashCode(rcAppBlob.HiFittingConfigurations.ItemRight);

            return hashCode;
        }
    }
}
