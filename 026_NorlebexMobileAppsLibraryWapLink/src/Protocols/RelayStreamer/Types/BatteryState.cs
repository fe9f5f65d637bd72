namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// BatteryState representation.
    /// </summary>
    public enum BatteryState
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0, 

        /// <summary>
        /// Very Low batter.
        /// </summary>
        VeryLow, 

        /// <summary>
        /// Low battery.
        /// </summary>
        Low, 

        /// <summary>
        /// Medium battery.
        /// </summary>
        Medium, 

        /// <summary>
        /// Full battery.
        /// </summary>
        Full
    }
}
