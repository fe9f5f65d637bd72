namespace Norlebex.MobileApps.Model.Fitting
{
	public enum ZoomPosition
	{
		/// <summary>
		/// Unknown is the default value, 0.
		/// </summary>
		Unknown, // undefined zoom position
		Auto,
		Left,
		Right,
		Front,
		Back,
		Neutral
	}
}
