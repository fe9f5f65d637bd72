namespace Norlebex.MobileApps.Web.SupportMedia
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Core;
    using Core.Logging;
    using Infrastructure.Network;
    using Serialization;
    using Serialization.Extensions;
    using Web.Common;

    /// <summary>
    /// HTTP client operation to get a list of media information used in the Hearing Support section
    /// </summary>
    public sealed class GetMediaInfoOperation : WebOperationBase, IGetMediaInfoOperation
    {
        private readonly Uri _requestUri;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetMediaInfoOperation"/> class.
        /// </summary>
        /// <param name="networkConnectivityInfo">The network connectivity info.</param>
        /// <param name="httpClientFactory">The HTTP client factory.</param>
        /// <param name="requestUri">The request URI.</param>
        public GetMediaInfoOperation(INetworkConnectivityInfo networkConnectivityInfo, IHttpClientFactory httpClientFactory, Uri requestUri)
            : base(networkConnectivityInfo, httpClientFactory)
        {
            _requestUri = requestUri;
        }

        /// <summary>
        /// Gets a list of support videos
        /// </summary>
        /// <returns>List of the support medias as <see cref="IVideoInfo"/></returns>
        public async Task<IEnumerable<IVideoInfo>> GetVideosAsync()
        {
            // This logs before every request. Each call to GetVideosAsync sends a new request to
            // the same URI.
            LogService.Log(this, LogSeverity.Debug, "Sending web request for GetMediaInfo");

            // The query is deferred, so the filter and the conversion to video info run only when
            // the caller enumerates the result. The web request itself has already completed by
            // then.
            return from mediaInfo in await ExecuteWebOperationAsync<IEnumerable<SupportMediaInfo>>(_requestUri)
                   where mediaInfo.MediaType.ToMediaType() == MediaType.Video
                   select mediaInfo.ToVideoInfo();
        }
    }
}
