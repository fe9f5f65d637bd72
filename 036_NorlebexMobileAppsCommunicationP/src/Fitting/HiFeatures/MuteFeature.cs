using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    /// <summary>
    /// The Mute feature. 
    /// Indicates whether the mic can be muted or not.
    /// </summary>
    public class MuteFeature : HiFeature, IMuteFeature
    {
        /// <summary>
        /// Field that stores the value of <see cref="CanMicBeMuted"/> property.
        /// </summary>
        private readonly bool _canMicBeMuted;

        /// <summary>
        /// Initializes a new instance of the <see cref="MuteFeature"/> class.
        /// </summary>
        /// <param name="hiFeatureConstraints">The HiFeatureConstraints instance.</param>
        /// <param name="canMicBeMuted">if set to <c>true</c> mic can be muted.</param>
        public MuteFeature(HiFeatureConstraints hiFeatureConstraints, bool canMicBeMuted) : base(hiFeatureConstraints)
        {
            // Holds only a capability flag taken from the fitting; it is not the current mute
            // state.
            _canMicBeMuted = canMicBeMuted;
        }

        /// <summary>
        /// Gets a value indicating whether the mic can be muted or not.
        /// </summary>
        public bool CanMicBeMuted { get { return _canMicBeMuted; } }
    }
}
