using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    /// <summary>
    /// Base type for hearing-aid features. It carries only the constraints, which are stored
    /// unchecked.
    /// </summary>
    public abstract class HiFeature : IHiFeature
    {
        private readonly HiFeatureConstraints _hiFeatureConstraints;

        protected HiFeature(HiFeatureConstraints hiFeatureConstraints)
        {
            _hiFeatureConstraints = hiFeatureConstraints;
        }

        public HiFeatureConstraints HiFeatureConstraints
        {
            get { return _hiFeatureConstraints; }
        }

        /// <summary>
        /// Shared placeholder that reports no constraints. Because it is compared by reference
        /// elsewhere, it must stay a single instance, but the field is public and not readonly, so
        /// reassigning it would break that comparison.
        /// </summary>
        public static IHiFeature NullInstance = new NullHiFeature();

        private sealed class NullHiFeature : IHiFeature
        {
            public NullHiFeature()
            {
            }

            public HiFeatureConstraints HiFeatureConstraints
            {
                get { return HiFeatureConstraints.None; }
            }
        }
    }
}
