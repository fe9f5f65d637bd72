using System;

namespace Norlebex.MobileApps.Model.Common
{
	/// <summary>
	/// Event arguments for communicating a set of sides.
	/// </summary>
	public class SidesEventArgs : EventArgs
	{
		/// <summary>
		/// The parameter is named side but holds a set of sides, which may be NotSet or Both.
		/// </summary>
		public SidesEventArgs(Sides side)
		{
			Sides = side;
		}

		public Sides Sides { get; private set; }
	}
}
