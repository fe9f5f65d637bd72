namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures
{
    using System;

    using ProtoBuf;

    using Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal;
    using Norlebex.MobileApps.FittingSerialization.Data.Enums;
    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures;
    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;

    /// <summary>
    /// DataContract for IMuteFeature
    /// </summary>
    [ProtoContract]
    internal sealed class MuteFeature : HiFeature, IEquatable<MuteFeature>, IMuteFeature
    {
        /// <summary>
        /// Initializes a new instance of the MuteFeature class
        /// </summary>
        /// <remarks>
        /// This dummy-default constructor is needed for protobuf-net
        /// </remarks>
        public MuteFeature()
        {
        }

        /// <summary>
        /// Initializes a new instance of the MuteFeature class
        /// </summary>
        /// <param name="hiFeatureConstraints">Hearing instrument constraints for this feature</param>
        /// <param name="canMicBeMuted">Whether the microphone can be muted or not</param>
        public MuteFeature(HiFeatureConstraints hiFeatureConstraints, bool canMicBeMuted)
            : base(hiFeatureConstraints)
        {
            // The flag is stored directly. This constructor applies no guard, and any null check
            // on the constraints is left to the base constructor.
            this.CanMicBeMuted = canMicBeMuted;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the microphone can be muted or not
        /// </summary>
        [ProtoMember(15)]
        public bool CanMicBeMuted { get; set; }

        /// <summary>
        /// Determines whether the specified Object is equal to the current feature 
        /// model
        /// </summary>
        /// <param name="hiFeature">The hfaturemodel to compare with the current feature model</param>
        /// <returns>Whether feature models are equal</returns>
        public override bool Equals(IHiFeature hiFeature)
        {
            // A null feature is never equal to this one, so the type check below is skipped.
            if (hiFeature == null)
            {
                return false;
            }

            // The "as" cast turns any other feature type into null, so features of a different
            // kind compare unequal even when their constraints match.
            return this.Equals(hiFeature as MuteFeature);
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

            // Returning early for the same instance avoids the field-by-field comparison.
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // A non-MuteFeature object becomes null here and so compares unequal.
            return this.Equals(other as MuteFeature);
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current mute feature 
        /// model
        /// </summary>
        /// <param name="other">The Object to compare with the current mute feature model</param>
        /// <returns>Whether Objects are equal</returns>
        public bool Equals(MuteFeature other)
        {
            if (other == null)
            {
                return false;
            }

            var result = true;
            // Both fields must match. Equality must use the same fields as GetHashCode, so a field
            // added here must also be added there.
            result &= this.HiFeatureConstraints == other.HiFeatureConstraints;
            result &= this.CanMicBeMuted == other.CanMicBeMuted;
            return result;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>Hash code of this instance.</returns>
        public override int GetHashCode()
        {
            // Overflow is expected in the multiply-accumulate and wraps around instead of
            // throwing.
            unchecked
            {
                // The seed and multiplier differ from the other feature types. Equal field values
                // in different feature kinds therefore tend to produce different hashes.
                var result = 647;
                result = (result * 541) + this.HiFeatureConstraints.GetHashCode();
                result = (result * 541) + this.CanMicBeMuted.GetHashCode();
                return result;
            }
        }
    }
}
