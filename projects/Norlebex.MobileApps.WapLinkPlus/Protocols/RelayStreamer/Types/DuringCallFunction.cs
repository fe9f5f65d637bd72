namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// During call functions.
    /// </summary>
    public enum DuringCallFunction
    {
        /// <summary>
        /// Unknown function
        /// </summary>
        Unknown = 0x00,

        /// <summary>
        /// No During Call function
        /// </summary>
        None = 0x01,

        /// <summary>
        /// Transfer
        /// </summary>
        Transfer = 0x02,

        /// <summary>
        /// Hold
        /// </summary>
        Hold = 0x03
    }
}
