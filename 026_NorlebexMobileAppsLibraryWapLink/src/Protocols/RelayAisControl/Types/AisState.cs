namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types
{
    /// <summary>
    /// Represents the state of an ais.
    /// </summary>
    public enum AisState : byte
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Ais is being absent.
        /// </summary>
        Absent = 1,

        /// <summary>
        /// Ais is available.
        /// </summary>
        Available = 2,

        /// <summary>
        /// Ais is active but not audible.
        /// </summary>
        Ringing = 3,

        /// <summary>
        /// Ais is active and audible.
        /// </summary>
        Active = 4
    }
}
