/*
 * Enum feature over ZoomPosition. Its value and range go unchanged to HiEnumFeature, which
 * requires a defined value and a non-null range.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
	public sealed class ZoomControlFeature : HiEnumFeature<ZoomPosition>, IZoomControlFeature
	{
		public ZoomControlFeature(HiFeatureConstraints hiFeatureConstraints, ZoomPosition value, IEnumerable<ZoomPosition> range) :
			base(hiFeatureConstraints, value, range)
		{
		}
	}
}
