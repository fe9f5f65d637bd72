namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// A specific actions identifier set as streamer maintains.
    /// </summary>
    public enum KeyAction
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0, 

        /// <summary>
        /// Volume up.
        /// </summary>
        VolumeUp, 

        /// <summary>
        /// Volume down.
        /// </summary>
        VolumeDown, 

        /// <summary>
        /// Keys locked.
        /// </summary>
        KeysLocked, 

        /// <summary>
        /// Keys unlocked.
        /// </summary>
        KeysUnlocked
    }
}
