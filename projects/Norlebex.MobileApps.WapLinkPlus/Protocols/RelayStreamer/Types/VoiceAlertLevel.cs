namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// Voice alert types.
    /// </summary>
    public enum VoiceAlertLevel
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown = 0x00,

        /// <summary>
        /// None type
        /// </summary>
        None = 0x01,

        /// <summary>
        /// Warning only type
        /// </summary>
        WarningsOnly = 0x02,

        /// <summary>
        /// Standard type
        /// </summary>
        Standard = 0x03,

        /// <summary>
        /// Detailed type
        /// </summary>
        Detailed = 0x04
    }
}
