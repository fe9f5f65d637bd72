namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common
{
    /// <summary>
    /// Represents the protocols common hearing instrument action side.
    /// </summary>
    public enum HiActionSide
    {
        /// <summary>
        /// The left hearing instrument.
        /// </summary>
        Left = 0, 

        /// <summary>
        /// The right hearing instrument.
        /// </summary>
        Right = 1, 

        /// <summary>
        /// Both hearing instruments.
        /// </summary>
        Both
    }
}
