/*
 * Creates GetMediaInfoOperation instances for a given URI and hands each one the connectivity info
 * and HTTP client factory received at construction, so callers supply only the request URI.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Infrastructure.Network;

namespace Norlebex.MobileApps.Web.SupportMedia
{
    public sealed class GetMediaInfoOperationFactory : IGetMediaInfoOperationFactory
    {
        private readonly INetworkConnectivityInfo _networkConnectivityInfo;
        private readonly IHttpClientFactory       _httpClientFactory;

        public GetMediaInfoOperationFactory(INetworkConnectivityInfo networkConnectivityInfo,
                                            IHttpClientFactory httpClientFactory)
        {
            _networkConnectivityInfo = networkConnectivityInfo.ArgumentNotNull("networkConnectivityInfo");
            _httpClientFactory = httpClientFactory.ArgumentNotNull("httpClientFactory");
        }

        public GetMediaInfoOperation CreateGetMediaInfoOperation(Uri requestUri)
        {
            // A null URI is rejected here, before any operation is created.
            requestUri.ArgumentNotNull("requestUri");
            return new GetMediaInfoOperation(_networkConnectivityInfo, _httpClientFactory, requestUri);
        }
    }
}
