namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamerInfo
{
    /// <summary>
    /// Represents the type and the version of a streamer.
    /// </summary>
    public interface IStreamerType
    {
        /// <summary>
        /// Gets the type of the streamer.
        /// </summary>
        /// <value>The type of the streamer.</value>
        byte[] Type { get; }

        /// <summary>
        /// Gets the version of the streamer.
        /// </summary>
        /// <value>The version of the streamer.</value>
        byte[] Version { get; }
    }
}
