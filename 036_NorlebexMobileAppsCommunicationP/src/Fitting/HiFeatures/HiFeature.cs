using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    /// <summary>
    /// Abstract class for all Hi-Features.
    /// </summary>
    public abstract class HiFeature : IHiFeature
    {
        /// <summary>
        /// Returns a null implementation of <code>IHiFeature</code>.
        /// </summary>
        public static IHiFeature NullInstance = new NullHiFeature();

        /// <summary>
        /// A sentinel recognised by reference equality, with no constraints; callers compare
        /// against NullInstance rather than checking for null.
        /// </summary>
        private sealed class NullHiFeature : IHiFeature
        {
            /// <summary>
            /// Always reports None, so the sentinel never restricts anything.
            /// </summary>
            public HiFeatureConstraints HiFeatureConstraints { get { return HiFeatureConstraints.None; } }
        }

        /// <summary>
        /// Field that stores the value to be set in <see cref="HiFeatureConstraints"/>.
        /// </summary>
        private readonly HiFeatureConstraints _hiFeatureConstraints;

        /// <summary>
        /// Ctor to be used by the implementing classes. Assigns the variables that are not null.
        /// </summary>
        /// <param name="hiFeatureConstraints">The HiFeatureConstraints instance.</param>
        protected HiFeature(HiFeatureConstraints hiFeatureConstraints)
        {
            // Stored as passed; no validation is done here.
            _hiFeatureConstraints = hiFeatureConstraints;
        }

        /// <summary>
        /// Gets constraints specific to the Hi-Feature.
        /// </summary>
        public HiFeatureConstraints HiFeatureConstraints
        {
            get { return _hiFeatureConstraints; }
        }
    }
}
