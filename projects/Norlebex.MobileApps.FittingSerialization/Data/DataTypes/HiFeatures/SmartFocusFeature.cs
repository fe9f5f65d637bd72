namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures
{
    using System;

    using ProtoBuf;

    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures;
    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;
    using Norlebex.MobileApps.FittingSerialization.Data.Enums;
    using Norlebex.MobileApps.FittingSerialization.Data.Utility;
    using Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal;

    /// <summary>
    /// DataContract for ISmartFocusFeature
    /// </summary>
    [ProtoContract]
    internal sealed class SmartFocusFeature : HiStepFeature, IEquatable<SmartFocusFeature>, ISmartFocusFeature
    {
        /// <summary>
        /// Initializes a new instance of the SmartFocusFeature class
        /// </summary>
        /// <remarks>
        /// This dummy-default constructor is needed for protobuf-net
        /// </remarks>
        public SmartFocusFeature()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SmartFocusFeature class
        /// </summary>
        /// <param name="hiFeatureConstraints">Hearing instrument constraints for this feature</param>
        /// <param name="minStep">Minimum step</param>
        /// <param name="maxStep">Maximum step</param>
        /// <param name="initialStep">Initial step</param>
        /// <param name="stepSize">Step size</param>
        public SmartFocusFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep, int stepSize)
            : base(hiFeatureConstraints, minStep, maxStep, initialStep, stepSize)
        {
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current feature 
        /// model
        /// </summary>
        /// <param name="hiFeature">The feature update to compare with the current feature model</param>
        /// <returns>Whether feature models are equal</returns>
        public override bool Equals(IHiFeature hiFeature)
        {
            // A null feature never matches. Other step features, such as OutputFeature, also fail
            // the cast below.
            if (hiFeature == null)
            {
                return false;
            }

            // Only a SmartFocusFeature can be equal, even though OutputFeature has the same shape.
            return this.Equals(hiFeature as SmartFocusFeature);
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

            // Returning early for the same instance skips the comparison of the step fields.
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            return this.Equals(other as SmartFocusFeature);
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current feature
        /// model
        /// </summary>
        /// <param name="other">The Object to compare with the current Object</param>
        /// <returns>Whether Objects are equal</returns>
        public bool Equals(SmartFocusFeature other)
        {
            if (other == null)
            {
                return false;
            }

            var result = true;
            // Equality covers the constraints and all four step values, which mirrors GetHashCode.
            result &= this.HiFeatureConstraints == other.HiFeatureConstraints;
            result &= this.MinStep == other.MinStep;
            result &= this.MaxStep == other.MaxStep;
            result &= this.InitialStep == other.InitialStep;
            result &= this.StepSize == other.StepSize;
            return result;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>Hash code of this instance.</returns>
        public override int GetHashCode()
        {
            // Overflow from repeated multiplication by 347 wraps around and does not throw.
            unchecked
            {
                // The seed 313 and multiplier 347 keep this hash distinct from OutputFeature's
                // 281/349 for equal values.
                var result = 313;
                result = (result * 347) + this.HiFeatureConstraints.GetHashCode();
                result = (result * 347) + this.MinStep.GetHashCode();
                result = (result * 347) + this.MaxStep.GetHashCode();
                result = (result * 347) + this.InitialStep.GetHashCode();
                result = (result * 347) + this.StepSize.GetHashCode();
                return result;
            }
        }
    }
}
