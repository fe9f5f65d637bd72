/*
 * Step-scale feature that passes its constraints and four step numbers straight to HiStepFeature
 * and exposes them through ISmartFocusFeature.
 */
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    public sealed class SmartFocusFeature : HiStepFeature, ISmartFocusFeature
    {
        public SmartFocusFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep, int stepSize) :
            base(hiFeatureConstraints, minStep, maxStep, initialStep, stepSize)
        {
        }
    }
}
