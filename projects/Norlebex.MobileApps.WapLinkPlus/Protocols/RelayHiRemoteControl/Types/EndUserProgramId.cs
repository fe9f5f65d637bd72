namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types
{
    /// <summary>
    /// Types of programs from remote control view.
    /// </summary>
    public enum EndUserProgramId
    {
        /// <summary>
        /// Null
        /// </summary>
        Null = 0x00,

        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0x01,

        /// <summary>
        /// Auto
        /// </summary>
        Auto = 0x02,

        /// <summary>
        /// Home
        /// </summary>
        Home = 0x03,

        /// <summary>
        /// Manual01
        /// </summary>
        Manual01 = 0x04,

        /// <summary>
        /// Manual02
        /// </summary>
        Manual02 = 0x05,

        /// <summary>
        /// Manual03
        /// </summary>
        Manual03 = 0x06,

        /// <summary>
        /// Manual04
        /// </summary>
        Manual04 = 0x07,

        /// <summary>
        /// Manual05
        /// </summary>
        Manual05 = 0x08,

        /// <summary>
        /// Manual06
        /// </summary>
        Manual06 = 0x09,

        /// <summary>
        /// Manual07
        /// </summary>
        Manual07 = 0x0A,

        /// <summary>
        /// Manual08
        /// </summary>
        Manual08 = 0x0B,

        /// <summary>
        /// Manual09
        /// </summary>
        Manual09 = 0x0C,

        /// <summary>
        /// Manual10
        /// </summary>
        Manual10 = 0x0D,

        /// <summary>
        /// Manual11
        /// </summary>
        Manual11 = 0x0E,

        /// <summary>
        /// Manual12
        /// </summary>
        Manual12 = 0x0F,

        /// <summary>
        /// Manual13
        /// </summary>
        Manual13 = 0x10,

        /// <summary>
        /// Manual14
        /// </summary>
        Manual14 = 0x11,

        /// <summary>
        /// Manual15
        /// </summary>
        Manual15 = 0x12,

        /// <summary>
        /// Manual16
        /// </summary>
        Manual16 = 0x13,

        /// <summary>
        /// Mute
        /// </summary>
        Mute = 0x14,
    }
}
