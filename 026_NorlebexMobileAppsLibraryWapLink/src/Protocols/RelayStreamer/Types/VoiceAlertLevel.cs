namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// Voice AlertLevel representation.
    /// </summary>
    public enum VoiceAlertLevel
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0, 

        /// <summary>
        /// None.
        /// </summary>
        None, 

        /// <summary>
        /// Warnings only.
        /// </summary>
        WarningsOnly, 

        /// <summary>
        /// Standard.
        /// </summary>
        Standard, 

        /// <summary>
        /// Detailed.
        /// </summary>
        Detailed
    }
}
