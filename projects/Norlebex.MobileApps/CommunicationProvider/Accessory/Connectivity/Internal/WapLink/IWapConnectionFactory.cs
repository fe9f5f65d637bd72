using System.Threading;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink
{
    /// <summary>
    /// Creates WAP connections to accessories by address.
    /// </summary>
    public interface IWapConnectionFactory
    {
        /// <summary>
        /// Opens the connection.
        /// </summary>
        /// <param name="accessoryAddress">The accessory address.</param>
        /// <param name="token">The token.</param>
        /// <returns>The wap connection</returns>
        Task<IWapConnection> OpenConnection(string accessoryAddress, CancellationToken token);
    }
}
