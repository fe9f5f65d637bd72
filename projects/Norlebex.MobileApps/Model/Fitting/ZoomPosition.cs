/*
 * Seven positions, 0 to 6; Default and Position1 alias Auto, Position2 to Position6 follow Left to
 * Neutral, and Undefined aliases Unknown.
 */
namespace Norlebex.MobileApps.Model.Fitting
{
	public enum ZoomPosition
	{
		Unknown, // undefined zoom position
		Auto,
		Left,
		Right,
		Front,
		Back,
		Neutral,
		Default = Auto,
		Position1 = Auto,
		Position2 = Left,
		Position3 = Right,
		Position4 = Front,
		Position5 = Back,
		Position6 = Neutral,
		Undefined = Unknown
	}
}
