namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// Types of RC actions on streamer.
    /// </summary>
    public enum KeyAction
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0x00,

        /// <summary>
        /// Volume up
        /// </summary>
        VolumeUp = 0x01,

        /// <summary>
        /// Volume down
        /// </summary>
        VolumeDown = 0x02,

        /// <summary>
        /// Lock key pressed
        /// </summary>
        KeysLocked = 0x03,

        /// <summary>
        /// Unlock key pressed
        /// </summary>
        KeysUnlocked = 0x04
    }
}
