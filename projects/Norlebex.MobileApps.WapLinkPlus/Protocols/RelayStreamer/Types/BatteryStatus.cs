namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// Holds information on battery state of the device
    /// </summary>
    public struct BatteryStatus
    {
        /// <summary>
        /// Readonly fields keep this struct immutable, so copies passed around cannot diverge.
        /// </summary>
        private readonly BatteryState _batteryState;
        /// <summary>
        /// Stored as given; the shown code applies no range or scale to the level.
        /// </summary>
        private readonly byte _batteryLevel;

        /// <summary>
        /// Constructor
        /// </summary>
        public BatteryStatus(BatteryState batteryState, byte batteryLevel)
        {
            // Both values are always set, because a struct constructor must assign every field
            // before returning.
            _batteryState = batteryState;
            _batteryLevel = batteryLevel;
        }

        /// <summary>
        /// Gets the last known battery state
        /// </summary>
        public BatteryState BatteryState
        {
            get { return _batteryState; }
        }

        /// <summary>
        /// Gets the last known battery level.
        /// </summary>
        public byte BatteryLevel
        {
            get { return _batteryLevel; }
        }
    }
}
