using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    /// <summary>
    /// This Hi-Feature class is used for Smart Focus adjustments
    /// </summary>
    public sealed class SmartFocusFeature : HiStepFeature, ISmartFocusFeature
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SmartFocusFeature"/> class.
        /// </summary>
        /// <param name="hiFeatureConstraints">The HiFeatureConstraints instance.</param>
        /// <param name="minStep">The minimum step.</param>
        /// <param name="maxStep">The maximum step.</param>
        /// <param name="initialStep">The initial step.</param>
        /// <param name="stepSize">Size of the step.</param>
        public SmartFocusFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep, int stepSize) 
            : base(hiFeatureConstraints, minStep, maxStep, initialStep, stepSize)
        {
        }
    }
}
