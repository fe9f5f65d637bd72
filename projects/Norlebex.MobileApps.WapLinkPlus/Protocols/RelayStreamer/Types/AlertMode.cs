namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// Incoming call alert types.
    /// </summary>
    public enum AlertMode
    {
        /// <summary>
        /// Unknown mode
        /// </summary>
        Unknown = 0x00,

        /// <summary>
        /// Beep
        /// </summary>
        Beep = 0x01,

        /// <summary>
        /// Voice
        /// </summary>
        Voice = 0x02
    }
}
