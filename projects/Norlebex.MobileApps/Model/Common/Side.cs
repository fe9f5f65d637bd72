namespace Norlebex.MobileApps.Model.Common
{
	/// <summary>
	/// One single side.
	/// </summary>
	public enum Side
	{
		/// <summary>
		/// Left side.
		/// </summary>
		Left,

		/// <summary>
		/// Right side.
		/// </summary>
		Right,
		LeftSide = Left,
		RightSide = Right
	}
}
