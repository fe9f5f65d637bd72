namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// Dialing function representation.
    /// </summary>
    public enum DialingFunction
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
        /// Voice dialing.
        /// </summary>
        VoiceDial, 

        /// <summary>
        /// Redialing.
        /// </summary>
        Redial, 

        /// <summary>
        /// Speed dialing.
        /// </summary>
        SpeedDial
    }
}
