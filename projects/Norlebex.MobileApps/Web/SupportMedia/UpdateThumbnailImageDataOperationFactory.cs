namespace Norlebex.MobileApps.Web.SupportMedia
{
    using System;
    using System.Collections.Generic;
    using Core;
    using Infrastructure.Network;

    /// <summary>
    /// Factory for the <see cref="UpdateThumbnailImageDataOperation"/>
    /// </summary>
    public sealed class UpdateThumbnailImageDataOperationFactory : IUpdateThumbnailImageDataOperationFactory
    {
        private readonly INetworkConnectivityInfo _networkConnectivityInfo;
        private readonly IHttpClientFactory _httpClientFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateThumbnailImageDataOperationFactory"/> class.
        /// </summary>
        /// <param name="networkConnectivityInfo">The network connectivity info.</param>
        /// <param name="httpClientFactory">The HTTP client factory.</param>
        public UpdateThumbnailImageDataOperationFactory(INetworkConnectivityInfo networkConnectivityInfo, IHttpClientFactory httpClientFactory)
        {
            _networkConnectivityInfo = Guard.ArgumentNotNull(networkConnectivityInfo, "networkConnectivityInfo");
            _httpClientFactory = Guard.ArgumentNotNull(httpClientFactory, "httpClientFactory");
        }

        /// <summary>
        /// Creates an update thumbnail image data operation
        /// </summary>
        /// <param name="requestDictionary">The request dictionary</param>
        /// <returns>The <see cref="UpdateThumbnailImageDataOperation"/> instance</returns>
        public UpdateThumbnailImageDataOperation CreateUpdateThumbnailImageDataOperation(Dictionary<IVideoInfoInternal, Uri> requestDictionary)
        {
            // The dictionary is passed through as is. An empty dictionary gives an operation that
            // sends no requests.
            Guard.ArgumentNotNull(requestDictionary, "requestDictionary");

            // Every operation created here shares the connectivity info and HTTP client factory
            // that this factory holds.
            return new UpdateThumbnailImageDataOperation(_networkConnectivityInfo, _httpClientFactory, requestDictionary);
        }
    }
}
