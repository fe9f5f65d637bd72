/*
 * IsConnected asks NetworkInterface.GetIsNetworkAvailable on every read, and the factory returns a
 * new HttpClient on every call and keeps no reference to it.
 */
using System.Net.Http;
using System.Net.NetworkInformation;

namespace Norlebex.MobileApps.Infrastructure.Network
{
    public sealed class NetworkConnectivityInfo : INetworkConnectivityInfo
    {
        public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();
    }

    public sealed class HttpClientFactory : IHttpClientFactory
    {
        public HttpClient Create() => new HttpClient();
    }
}
