namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// Streamer button types.
    /// </summary>
    public enum StreamerButton
    {
        /// <summary>
        /// Main button on streamer.
        /// </summary>
        Main = 0x00,

        /// <summary>
        /// Connect hypro button.
        /// </summary>
        Connect = 0x01
    }
}
