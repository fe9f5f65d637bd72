namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// Battery Levels.
    /// </summary>
    public enum BatteryState
    {
        /// <summary>
        /// Unknown battery state.
        /// </summary>
        Unknown = 0x00,

        /// <summary>
        /// Very low battery.
        /// </summary>
        VeryLow = 0x01,

        /// <summary>
        /// Low battery.
        /// </summary>
        Low = 0x02,

        /// <summary>
        /// medium battery.
        /// </summary>
        Medium = 0x03,

        /// <summary>
        /// Fully charged battery.
        /// </summary>
        Full = 0x04
    }
}
