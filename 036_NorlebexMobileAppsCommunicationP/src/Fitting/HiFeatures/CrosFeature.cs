/*
 * Extends the step feature with one read-only flag telling whether the microphone can be muted;
 * all step values go straight to the base constructor.
 */
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    public sealed class CrosFeature : HiStepFeature, ICrosFeature
    {
        private bool _canMicBeMuted;

        public CrosFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep, int stepSize, bool canMicBeMuted) : base(hiFeatureConstraints, minStep, maxStep, initialStep, stepSize)
        {
            _canMicBeMuted = canMicBeMuted;
        }

        public bool CanMicBeMuted
        {
            get { return _canMicBeMuted; }
        }
    }
}
