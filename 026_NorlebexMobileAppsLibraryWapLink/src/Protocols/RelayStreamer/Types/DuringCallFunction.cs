namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// during call function representation.
    /// </summary>
    public enum DuringCallFunction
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
        /// Transfer.
        /// </summary>
        Transfer,

        /// <summary>
        /// Hold.
        /// </summary>
        Hold
    }
}
