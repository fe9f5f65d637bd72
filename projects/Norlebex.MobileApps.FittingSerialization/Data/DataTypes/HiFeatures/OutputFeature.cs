namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures
{
    using System;

    using ProtoBuf;

    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures;
    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;
    using Norlebex.MobileApps.FittingSerialization.Data.Enums;
    using Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal;

    /// <summary>
    /// DataContract for IOutputFeature
    /// </summary>
    [ProtoContract]
    internal sealed class OutputFeature : HiStepFeature, IEquatable<OutputFeature>, IOutputFeature
    {
        /// <summary>
        /// Initializes a new instance of the OutputFeature class
        /// </summary>
        /// <remarks>
        /// This dummy-default constructor is needed for protobuf-net
        /// </remarks>
        public OutputFeature()
        {
        }

        /// <summary>
        /// Initializes a new instance of the OutputFeature class
        /// </summary>
        /// <param name="hiFeatureConstraints">Hearing instrument constraints for this feature</param>
        /// <param name="minStep">Minimum step</param>
        /// <param name="maxStep">Maximum step</param>
        /// <param name="initialStep">Initial step</param>
        /// <param name="stepSize">Step size</param>
        public OutputFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep, int stepSize)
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
            // A null feature never matches. The cast below rejects every type other than
            // OutputFeature.
            if (hiFeature == null)
            {
                return false;
            }

            // A SmartFocusFeature with identical step values is still unequal, because the cast
            // yields null.
            return this.Equals(hiFeature as OutputFeature);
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

            return this.Equals(other as OutputFeature);
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current feature
        /// model
        /// </summary>
        /// <param name="other">The Object to compare with the current Object</param>
        /// <returns>Whether Objects are equal</returns>
        public bool Equals(OutputFeature other)
        {
            if (other == null)
            {
                return false;
            }

            var result = true;
            // All four step values and the constraints must match. These are the same fields that
            // GetHashCode folds in, which keeps equal objects hashing equally.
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
            // Each step multiplies by 349 and overflows quickly, so wrapping arithmetic is
            // required.
            unchecked
            {
                // The hash folds the fields in a fixed order. For example, with every field
                // hashing to 0, the result is 281 * 349^5 truncated to 32 bits.
                var result = 281;
                result = (result * 349) + this.HiFeatureConstraints.GetHashCode();
                result = (result * 349) + this.MinStep.GetHashCode();
                result = (result * 349) + this.MaxStep.GetHashCode();
                result = (result * 349) + this.InitialStep.GetHashCode();
                result = (result * 349) + this.StepSize.GetHashCode();
                return result;
            }
        }
    }
}
