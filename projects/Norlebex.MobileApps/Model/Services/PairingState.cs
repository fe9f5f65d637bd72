/*
 * Four pairing states; Requested aliases InProgress (0) and Paired aliases Successful (1).
 */
namespace Norlebex.MobileApps.Model.Services
{
	public enum PairingState
	{
		InProgress,
		Successful,
		Cancelled,
		Failed,
		Requested = InProgress,
		Paired = Successful
	}
}
