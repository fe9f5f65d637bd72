using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    /// <summary>
    /// This Hi-Feature class is used for Volume adjustments
    /// </summary>
    public sealed class OutputFeature : HiStepFeature, IOutputFeature
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutputFeature"/> class.
        /// </summary>
        /// <param name="hiFeatureConstraints">The HiFeatureConstraints instance.</param>
        /// <param name="minStep">The minimum step.</param>
        /// <param name="maxStep">The maximum step.</param>
        /// <param name="initialStep">The initial step.</param>
        /// <param name="stepSize">Size of the step.</param>
        public OutputFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep, int stepSize)
            : base(hiFeatureConstraints, minStep, maxStep, initialStep, stepSize)
        {
        }
    }
}
