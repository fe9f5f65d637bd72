/*
 * Five assignment kinds, 0 to 4; every name after Incompatible aliases Cros (3).
 */
namespace Norlebex.MobileApps.Model.Fitting
{
	public enum HiAssignmentType
	{
		Unknown,
		Monaural,
		Binaural,
		Cros,
		Incompatible,
		CROS = Cros,
		BiCros = Cros,
		OneHiLeftPoweroptionalRight = Cros,
		OneHiRightPoweroptionalLeft = Cros
	}
}
