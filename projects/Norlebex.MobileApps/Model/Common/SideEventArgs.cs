using System;

namespace Norlebex.MobileApps.Model.Common
{
	/// <summary>
	/// Event arguments for communicating a side.
	/// </summary>
	public class SideEventArgs : EventArgs
	{
		/// <summary>
		/// Carries a single side only; use SidesEventArgs for sets of sides.
		/// </summary>
		public SideEventArgs(Side side)
		{
			Side = side;
		}

		public Side Side { get; private set; }
	}
}
