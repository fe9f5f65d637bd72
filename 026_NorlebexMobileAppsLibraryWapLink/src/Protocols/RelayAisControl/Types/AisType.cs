namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types
{
    /// <summary>
    /// Represents the ais types.
    /// </summary>
    public enum AisType
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown, 

        /// <summary>
        /// Represents the a2dp ais.
        /// </summary>
        A2dp,

        /// <summary>
        /// Represents the hands free profile.
        /// </summary>
        HandsFreeProfile, 

        /// <summary>
        /// Represents the jack ais.
        /// </summary>
        Jack, 

        /// <summary>
        /// Represents the euro ais.
        /// </summary>
        Euro
    }
}
