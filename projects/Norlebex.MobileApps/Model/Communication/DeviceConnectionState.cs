/*
 * Five states with values 0 to 4; Disconnected, ConnectionAttemptProcessing and Lost alias
 * NotConnected, Connecting and Reconnecting.
 */
namespace Norlebex.MobileApps.Model.Communication
{
	public enum DeviceConnectionState
	{
		NotConnected,
		WaitingForConnectivity,
		Connecting,
		Reconnecting,
		Connected,
		Disconnected = NotConnected,
		ConnectionAttemptProcessing = Connecting,
		Lost = Reconnecting
	}
}
