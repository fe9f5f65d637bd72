namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types
{
    /// <summary>
    /// Zoom position.
    /// </summary>
    public enum ZoomPosition
    {
        /// <summary>
        /// Zoom position is unknown.
        /// </summary>
        Unknown = 0x00,

        /// <summary>
        /// Zoom is automatic.
        /// </summary>
        Auto = 0x01,

        /// <summary>
        /// Zoom is left.
        /// </summary>
        Left = 0x02,

        /// <summary>
        /// Zoom is right.
        /// </summary>
        Right = 0x03,

        /// <summary>
        /// Zoom is front.
        /// </summary>
        Front = 0x04,

        /// <summary>
        /// Zoom is back.
        /// </summary>
        Back = 0x05,

        /// <summary>
        /// Zoom is neutral.
        /// </summary>
        Neutral = 0x06,
    }
}
