/*
 * Factory that creates HttpClient instances for the app's network calls.
 */
using System.Net.Http;

namespace Norlebex.MobileApps.Infrastructure.Network
{
    public interface IHttpClientFactory
    {
        HttpClient Create();
    }
}
