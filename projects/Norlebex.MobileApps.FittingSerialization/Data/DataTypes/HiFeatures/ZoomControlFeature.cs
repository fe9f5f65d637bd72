namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ProtoBuf;

    using Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal;
    using Norlebex.MobileApps.FittingSerialization.Data.Enums;
    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures;
    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;

    /// <summary>
    /// DataContract for IZoomControlFeature
    /// </summary>
    [ProtoContract]
    internal sealed class ZoomControlFeature : HiEnumFeature<ZoomPosition>, IEquatable<ZoomControlFeature>, IZoomControlFeature
    {
        /// <summary>
        /// Initializes a new instance of the ZoomControlFeature class
        /// </summary>
        /// <remarks>
        /// This dummy-default constructor is needed for protobuf-net
        /// </remarks>
        public ZoomControlFeature()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ZoomControlFeature class
        /// </summary>
        /// <param name="hiFeatureConstraints">Hearing instrument constraints for this feature</param>
        /// <param name="value">ZoomPosition setting</param>
        /// <param name="range">Available Zoom range</param>
        public ZoomControlFeature(HiFeatureConstraints hiFeatureConstraints, ZoomPosition value, IEnumerable<ZoomPosition> range)
            : base(hiFeatureConstraints, value, range)
        {
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current feature 
        /// model
        /// </summary>
        /// <param name="hiFeature">The hfaturemodel to compare with the current feature model</param>
        /// <returns>Whether feature models are equal</returns>
        public override bool Equals(IHiFeature hiFeature)
        {
            // A null feature never matches. Other feature types become null through the cast
            // below.
            if (hiFeature == null)
            {
                return false;
            }

            return this.Equals(hiFeature as ZoomControlFeature);
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object
        /// </summary>
        /// <param name="other">The Object to compare with the current Object</param>
        /// <returns>Whether Objects are equal</returns>
        public override bool Equals(object other)
        {
            if (other == null)
            {
                return false;
            }

            // Returning early for the same instance avoids enumerating Range.
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            return this.Equals(other as ZoomControlFeature);
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current feature 
        /// model
        /// </summary>
        /// <param name="other">The Object to compare with the current Object</param>
        /// <returns>Whether Objects are equal</returns>
        public bool Equals(ZoomControlFeature other)
        {
            if (other == null)
            {
                return false;
            }

            var result = true;
            result &= this.HiFeatureConstraints == other.HiFeatureConstraints;
            // The selected position must match as well as the available range.
            result &= this.Value == other.Value;

            // SequenceEqual is order-sensitive, so the same positions in a different order compare
            // unequal.
            result &= this.Range.SequenceEqual(other.Range);

            return result;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>Hash code of this instance.</returns>
        public override int GetHashCode()
        {
            // Wrapping arithmetic is needed because Range can be of any length and every element
            // multiplies the running hash again.
            unchecked
            {
                var result = 251;
                result = (result * 457) + this.HiFeatureConstraints.GetHashCode();
                result = (result * 457) + this.Value.GetHashCode();
                // Positions are folded in enumeration order, which agrees with the order-sensitive
                // SequenceEqual in Equals. An empty range adds nothing.
                foreach (var zoomPosition in this.Range)
                {
                    result = (result * 457) + zoomPosition.GetHashCode();
                }

                return result;
            }
        }
    }
}
