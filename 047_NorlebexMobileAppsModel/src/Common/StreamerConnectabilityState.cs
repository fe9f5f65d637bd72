namespace Norlebex.MobileApps.Model.Common
{
	public enum StreamerConnectabilityState
	{
		/// <summary>
		/// Unknown is the default value, 0.
		/// </summary>
		Unknown,
		CannotConnect,
		CanConnect
	}
}
