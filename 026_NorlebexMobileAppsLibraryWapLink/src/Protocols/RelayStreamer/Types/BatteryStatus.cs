/*
 * Immutable pair of battery state and level, exposed through getter-only properties; only the
 * constructor sets the fields, so a default instance holds zero for both.
 */
namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types
{
    public struct BatteryStatus
    {
        private readonly BatteryState _batteryState;
        private readonly byte _batteryLevel;

        public BatteryStatus(BatteryState batteryState, byte batteryLevel)
        {
            _batteryState = batteryState;
            _batteryLevel = batteryLevel;
        }

        public BatteryState BatteryState
        {
            get { return _batteryState; }
        }

        public byte BatteryLevel
        {
            get { return _batteryLevel; }
        }
    }
}
