namespace Norlebex.MobileApps.Model.Common
{
	/// <summary>
	/// One side, or both sides to denote the action should be applied to.
	/// </summary>
	public enum ActionSide
	{
		/// <summary>
		/// Denotes left.
		/// </summary>
		Left = 0,

		/// <summary>
		/// Denotes right.
		/// </summary>
		Right,

		/// <summary>
		/// Denotes both sides.
		/// </summary>
		Both,

		/// <summary>
		/// The hearing instruments as a whole (the name the standard remote uses for Both).
		/// </summary>
		HearingInstrument = Both,
		Binaural = Both,
		Global = Both,
		Undefined = Both,
		LeftAndRight = Both,
		Dual = Both,
		Cros = Both,
		SideOfAidsBeingTested = Both,
		All = Both
	}
}
