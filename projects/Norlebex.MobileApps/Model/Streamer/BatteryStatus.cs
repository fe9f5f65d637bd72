/*
 * An immutable pair of a battery state and a level, both set once by the constructor.
 */
namespace Norlebex.MobileApps.Model.Streamer
{
	public struct BatteryStatus
	{
		#region Fields

		private readonly BatteryState _batteryState;
		private readonly int _batteryLevel;

		#endregion

		/// <summary>
		/// The level is stored as given, without a range check; default(BatteryStatus) has state
		/// Unknown and level 0.
		/// </summary>
		public BatteryStatus(BatteryState batteryState, int batteryLevel)
		{
			_batteryState = batteryState;
			_batteryLevel = batteryLevel;
		}

		public BatteryState BatteryState
		{
			get { return _batteryState; }
		}

		public int BatteryLevel
		{
			get { return _batteryLevel; }
		}
	}
}
