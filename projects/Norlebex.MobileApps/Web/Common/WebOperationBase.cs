/*
 * Runs a JSON GET request for subclasses in three fixed steps: ExecuteWebOperationAsync checks the
 * injected connectivity info, PerformRequest reads the response body as a string through a client
 * from the injected factory, and DeserializeJson turns that text into the requested type with
 * Json.NET. Each stage has its own failure: no connection raises NetworkUnavailableException, an
 * HttpRequestException is rethrown as WebException, and a JsonException is rethrown as
 * WebDeserializationException. The two injected services are the only state, and they are set once
 * in the constructor.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Infrastructure.Network;
using Norlebex.MobileApps.Web.Exceptions;

namespace Norlebex.MobileApps.Web.Common
{
    public abstract class WebOperationBase
    {
        private readonly INetworkConnectivityInfo _networkConnectivityInfo;
        private readonly IHttpClientFactory       _httpClientFactory;

        protected WebOperationBase(INetworkConnectivityInfo networkConnectivityInfo,
                                   IHttpClientFactory httpClientFactory)
        {
            _networkConnectivityInfo = networkConnectivityInfo.ArgumentNotNull("networkConnectivityInfo");
            _httpClientFactory = httpClientFactory.ArgumentNotNull("httpClientFactory");
        }

        /// <summary>
        /// EnsureIsConnected throws before PerformRequest runs, so when offline no client is
        /// created and no request is sent.
        /// </summary>
        protected async Task<TResult> ExecuteWebOperationAsync<TResult>(Uri requestUri)
        {
            EnsureIsConnected();

            var jsonData = await PerformRequest(requestUri);
            var data = DeserializeJson<TResult>(jsonData);

            return data;
        }

        private void EnsureIsConnected()
        {
            // Connectivity is sampled only at this point, so a connection lost after the check is
            // not reported through this branch.
            if (!_networkConnectivityInfo.IsConnected)
            {
                LogService.Log(this, LogSeverity.Info, "Unable to query the web service because a network connection is not available.");

                throw new NetworkUnavailableException("Unable to query the web service because a network connection is not available.");
            }
        }

        private async Task<string> PerformRequest(Uri requestUri)
        {
            // The factory supplies a new client for each request, and the using block disposes it,
            // so no client outlives one call.
            using (HttpClient httpClient = _httpClientFactory.Create())
            {
                // A non-success status code or an unreachable server surfaces as an exception from
                // GetStringAsync and is turned into a web exception here.
                try
                {
                    var response = await httpClient.GetStringAsync(requestUri);
                    return response;
                }
                catch (HttpRequestException httpRequestException)
                {
                    // The HttpRequestException is kept as the inner exception; other exception
                    // types are not caught here and reach the caller unchanged.
                    throw new WebException("The web service request failed.", httpRequestException);
                }
            }
        }

        private TResult DeserializeJson<TResult>(string jsonData)
        {
            try
            {
                var result = JsonConvert.DeserializeObject<TResult>(jsonData);
                return result;
            }
            catch (JsonException jsonException)
            {
                // This failure is logged at Error, while the offline case is logged at Info; the
                // JsonException becomes the inner exception of the one thrown.
                LogService.Log(this, LogSeverity.Error, "The request completed successfully, but the JSON result could not be deserialized.");

                throw new WebDeserializationException("The request completed successfully, but the JSON result could not be deserialized.",
                                                      jsonException);
            }
        }
    }
}
