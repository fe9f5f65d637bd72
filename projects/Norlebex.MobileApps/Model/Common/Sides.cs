namespace Norlebex.MobileApps.Model.Common
{
	/// <summary>
	/// One or more sides.
	/// </summary>
	public enum Sides
	{
		/// <summary>
		/// No side.
		/// </summary>
		NotSet,

		/// <summary>
		/// One side, either left or right.
		/// </summary>
		Left,

		/// <summary>
		/// One side, either right or left.
		/// </summary>
		Right,

		/// <summary>
		/// Both sides, left and right.
		/// </summary>
		Both,

		/// <summary>
		/// No side (the name other callers use for NotSet).
		/// </summary>
		None = NotSet,

		/// <summary>
		/// Both sides (the name other callers use for Both).
		/// </summary>
		Binaural = Both,
		LeftRight = Both
	}
}
