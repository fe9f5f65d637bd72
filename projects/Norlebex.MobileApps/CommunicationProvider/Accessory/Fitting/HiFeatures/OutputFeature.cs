/*
 * Step-scale feature that passes its constraints and four step numbers straight to HiStepFeature
 * and exposes them through IOutputFeature.
 */
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    public sealed class OutputFeature : HiStepFeature, IOutputFeature
    {
        public OutputFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep, int stepSize) :
            base(hiFeatureConstraints, minStep, maxStep, initialStep, stepSize)
        {
        }
    }
}
