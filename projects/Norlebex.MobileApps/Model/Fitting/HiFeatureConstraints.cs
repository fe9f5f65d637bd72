/*
 * A flags enum whose only flag is BinaurallySynced on bit 0; None means no bit is set.
 */
using System;

namespace Norlebex.MobileApps.Model.Fitting
{
	[Flags]
	public enum HiFeatureConstraints
	{
		None = 0,
		BinaurallySynced = 1 << 0
	}
}
