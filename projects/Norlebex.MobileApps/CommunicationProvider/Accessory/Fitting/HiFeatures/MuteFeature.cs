/*
 * Feature carrying one flag, CanMicBeMuted, beside the constraints kept by the HiFeature base.
 * Unlike the step and enum features, it is not sealed.
 */
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    public class MuteFeature : HiFeature, IMuteFeature
    {
        private readonly bool _canMicBeMuted;

        public MuteFeature(HiFeatureConstraints hiFeatureConstraints, bool canMicBeMuted) : base(hiFeatureConstraints)
        {
            _canMicBeMuted = canMicBeMuted;
        }

        public bool CanMicBeMuted
        {
            get { return _canMicBeMuted; }
        }
    }
}
