/*
 * Opens a connection to an accessory by its string address asynchronously, cancellable through the
 * token.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink
{
    using System.Threading;
    using System.Threading.Tasks;

    public interface IWapConnectionFactory
    {
        Task<IWapConnection> OpenConnection(string accessoryAddress, CancellationToken token);
    }
}
