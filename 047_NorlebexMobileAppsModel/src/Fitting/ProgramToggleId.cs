namespace Norlebex.MobileApps.Model.Fitting
{
	public enum ProgramToggleId
	{
		/// <summary>
		/// Null is the default value, 0, and is distinct from Unknown.
		/// </summary>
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
		Home
	}
}
