/*
 * Two directions only: Next (0) and Previous (1).
 */
namespace Norlebex.MobileApps.Model.Common
{
	public enum ProgramDirection
	{
		Next,
		Previous
	}
}
