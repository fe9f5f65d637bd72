namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamerInfo
{
    /// <summary>
    /// Inteface about streamer type.
    /// </summary>
    public interface IStreamerType
    {
        /// <summary>
        /// Gets streamer type number.
        /// 3 hex characters SIS Euro Enum, ESP: 50: BTE Streamer Pro, 51: CIC Streamer
        /// </summary>
        byte[] Type { get; }

        /// <summary>
        /// Gets streamer version number.
        /// 7 hex characters: CSMVVRRR (test version up to 255)
        /// </summary>
        byte[] Version { get; }
    }
}
