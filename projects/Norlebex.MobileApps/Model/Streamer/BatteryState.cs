/*
 * Five levels, 0 to 4; Charging and ChargingStreamerNotWorn equal Full, and CriticalCharging
 * equals Medium.
 */
namespace Norlebex.MobileApps.Model.Streamer
{
	public enum BatteryState
	{
		Unknown,
		VeryLow,
		Low,
		Medium,
		Full,
		Charging = Full,
		CriticalCharging = Medium,
		ChargingStreamerNotWorn = Full
	}
}
