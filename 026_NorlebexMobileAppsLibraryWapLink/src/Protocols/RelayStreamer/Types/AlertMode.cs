namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// Alert Mode representation.
    /// </summary>
    public enum AlertMode
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0, 

        /// <summary>
        /// Beep mode.
        /// </summary>
        Beep, 

        /// <summary>
        /// Voice mode.
        /// </summary>
        Voice
    }
}
