/*
 * Reports whether the device currently has a network connection.
 */
namespace Norlebex.MobileApps.Infrastructure.Network
{
    public interface INetworkConnectivityInfo
    {
        bool IsConnected { get; }
    }
}
