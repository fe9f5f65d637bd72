namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types
{
    /// <summary>
    /// Streamer button representation.
    /// </summary>
    public enum StreamerButton
    {
        /// <summary>
        /// Main.
        /// </summary>
        Main,

        /// <summary>
        /// Connect.
        /// </summary>
        Connect
    }
}
