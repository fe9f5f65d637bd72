namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types
{
    /// <summary>
    /// Represents additional capabilities of an ais.
    /// </summary>
    public enum AisCapabilities
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown, 

        /// <summary>
        /// No additional capabilities.
        /// </summary>
        None,

        /// <summary>
        /// Indicates whether the ais supports volume adjustments.
        /// </summary>
        IsVolumeAdjustable
    }
}
