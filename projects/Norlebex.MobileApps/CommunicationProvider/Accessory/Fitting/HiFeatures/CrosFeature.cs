/*
 * Step-based feature that also records whether its microphone can be muted. The step arguments go
 * unchanged to the HiStepFeature base, and the mute flag is assigned only in the constructor.
 */
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    public sealed class CrosFeature: HiStepFeature, ICrosFeature
    {
        private bool _canMicBeMuted;

        public CrosFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep, int stepSize, bool canMicBeMuted)
                : base(hiFeatureConstraints, minStep, maxStep, initialStep, stepSize)
        {
            _canMicBeMuted = canMicBeMuted;
        }

        public bool CanMicBeMuted
        {
            get { return _canMicBeMuted; }
        }
    }
}
