namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamerInfo
{
    using System.Threading.Tasks;
    using Norlebex.Wap.Papi.Protocols.Common;

    /// <summary>
    /// Interface for the master side of RelayStreamerInfo protocol.
    /// </summary>
    public interface IRelayStreamerInfoMaster : IMasterProtocol
    {
        /// <summary>
        /// This command gets Streamer type and version.
        /// </summary>
        /// <returns> Task for this command. Streamer type and version.</returns>
        Task<IStreamerType> GetTypeVersionAsync();

        /// <summary>
        /// This command gets a unique identification of the StreamerPro chip to be used to distinguish streamers in backend
        /// </summary>
        /// <returns> Task for this command. unique identification of the StreamerPro chip</returns>
        Task<byte[]> GetUniqueIdAsync();
    }
}
