using System.Threading.Tasks;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamerInfo
{
    /// <summary>
    /// Defines the streamer information inteface.
    /// </summary>
    public interface IRelayStreamerInfoMaster : IMasterProtocol
    {
        /// <summary>
        /// Gets the type and version of the streamer.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains the streamer type and version on success.</returns>
        Task<IStreamerType> GetTypeVersionAsync();

        /// <summary>
        /// Gets the streamer unique identifier.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains the streamer unique identifier on success.</returns>
        Task<byte[]> GetUniqueIdAsync();
    }
}
