using System.Collections.Generic;

using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    /// <summary>
    /// This Hi-Feature class is used for Zoom Control configuration
    /// </summary>
    public sealed class ZoomControlFeature : HiEnumFeature<ZoomPosition>, IZoomControlFeature
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZoomControlFeature"/> class.
        /// </summary>
        /// <param name="hiFeatureConstraints">The HiFeatureConstraints instance.</param>
        /// <param name="value">The zoom position value.</param>
        /// <param name="range">The range of available zoom position values.</param>
        public ZoomControlFeature(HiFeatureConstraints hiFeatureConstraints, ZoomPosition value, IEnumerable<ZoomPosition> range)
            : base(hiFeatureConstraints, value, range)
        {
        }
    }
}
