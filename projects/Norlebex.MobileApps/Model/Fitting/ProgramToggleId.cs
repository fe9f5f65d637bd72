/*
 * Toggle identifiers numbered implicitly: Null 0, Unknown 1, Auto 2, Manual01 to Manual16 as 3 to
 * 18, Mute 19 and Home 20.
 */
namespace Norlebex.MobileApps.Model.Fitting
{
	public enum ProgramToggleId
	{
		Null,
		Unknown,
		Auto,
		Manual01,
		Manual02,
		Manual03,
		Manual04,
		Manual05,
		Manual06,
		Manual07,
		Manual08,
		Manual09,
		Manual10,
		Manual11,
		Manual12,
		Manual13,
		Manual14,
		Manual15,
		Manual16,
		Mute,
		Home,
		None = Null,
		/// <summary>
		/// The ToggleProgram names run one step behind the manual names: ToggleProgram1 is Auto
		/// (2), ToggleProgram2 is Manual01 (3), and ToggleProgram17 is Manual16 (18).
		/// </summary>
		ToggleProgram1 = Auto,
		ToggleProgram2 = Manual01,
		ToggleProgram3 = Manual02,
		ToggleProgram4 = Manual03,
		ToggleProgram5 = Manual04,
		ToggleProgram6 = Manual05,
		ToggleProgram7 = Manual06,
		ToggleProgram8 = Manual07,
		ToggleProgram9 = Manual08,
		ToggleProgram10 = Manual09,
		ToggleProgram11 = Manual10,
		ToggleProgram12 = Manual11,
		ToggleProgram13 = Manual12,
		ToggleProgram14 = Manual13,
		ToggleProgram15 = Manual14,
		ToggleProgram16 = Manual15,
		ToggleProgram17 = Manual16
	}
}
