namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// Dialing functions.
    /// </summary>
    public enum DialingFunction
    {
        /// <summary>
        /// Unknown function
        /// </summary>
        Unknown = 0x00,

        /// <summary>
        /// No Voice Dial
        /// </summary>
        None = 0x01,

        /// <summary>
        /// Voice Dial
        /// </summary>
        VoiceDial = 0x02,

        /// <summary>
        /// Redial
        /// </summary>
        Redial = 0x03,

        /// <summary>
        /// Speed dial
        /// </summary>
        SpeedDial = 0x04,
    }
}
