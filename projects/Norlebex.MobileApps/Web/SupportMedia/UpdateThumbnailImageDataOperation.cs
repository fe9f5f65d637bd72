namespace Norlebex.MobileApps.Web.SupportMedia
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Common;
    using Core;
    using Core.Extensions;
    using Core.Logging;
    using Infrastructure.Network;
    using Serialization;

    /// <summary>
    /// Web Operations class to update the image data of the provided Thumbnail Image Ids
    /// </summary>
    public sealed class UpdateThumbnailImageDataOperation : WebOperationBase, IUpdateThumbnailImageDataOperation
    {
        private readonly IDictionary<IVideoInfoInternal, Uri> _requestDictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateThumbnailImageDataOperation"/> class.
        /// </summary>
        /// <param name="networkConnectivityInfo">The network connectivity info.</param>
        /// <param name="httpClientFactory">The HTTP client factory.</param>
        /// <param name="requestDictionary">The request dictionary.</param>
        public UpdateThumbnailImageDataOperation(INetworkConnectivityInfo networkConnectivityInfo, IHttpClientFactory httpClientFactory, IDictionary<IVideoInfoInternal, Uri> requestDictionary)
            : base(networkConnectivityInfo, httpClientFactory)
        {
            _requestDictionary = Guard.ArgumentNotNull(requestDictionary, "requestDictionary");
        }

        /// <summary>
        /// Loads the thumbnail image data of each support media info and updates it
        /// </summary>
        /// <returns>The task of the operation</returns>
        public async Task RunAsync()
        {
            // Requests run one after another, never in parallel. If one fails, the remaining
            // videos are not fetched, but videos updated earlier keep their thumbnails.
            using (var requestDictionaryEnumerator = _requestDictionary.GetEnumerator())
            {
                while (requestDictionaryEnumerator.MoveNext())
                {
                    var current = requestDictionaryEnumerator.Current;
                    var currentKey = current.Key;
                    var currentValue = current.Value;

                    LogService.Log(this, LogSeverity.Debug, "Sending web request for UpdateThumbnailImageData");

                    ThumbnailImageData imageData = await ExecuteWebOperationAsync<ThumbnailImageData>(currentValue);

                    // The service returns the image as Base64 text, which is decoded to raw bytes
                    // here before the video is updated and its listeners are notified.
                    currentKey.UpdateThumbnailImageData(imageData.ImageData.FromBase64String());
                }
            }
        }
    }
}
