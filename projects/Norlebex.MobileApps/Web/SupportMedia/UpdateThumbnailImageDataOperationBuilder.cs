namespace Norlebex.MobileApps.Web.SupportMedia
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Common;
    using Configuration;
    using Core;

    /// <summary>
    /// Implementation of the <see cref="UpdateThumbnailImageDataOperation"/> builder.
    /// </summary>
    public sealed class UpdateThumbnailImageDataOperationBuilder : WebOperationBuilderBase, IUpdateThumbnailImageDataOperationBuilder
    {
        private readonly IUpdateThumbnailImageDataOperationFactory _operationFactory;

        /// <summary>
        /// The default is empty, so Build without WithSupportMediaInfos gives an operation with no
        /// requests.
        /// </summary>
        private IEnumerable<IVideoInfoInternal> _supportMediaInfos = Enumerable.Empty<IVideoInfoInternal>();

        private const string OperationNameBackingField = "image";

        private const string ThumbnailIdParameterKey = "id";
        private const string ImageWidthParameterKey = "width";

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateThumbnailImageDataOperationBuilder"/> class.
        /// </summary>
        /// <param name="webServiceConfigurationProvider">The web service configuration provider.</param>
        /// <param name="operationFactory">The operation factory.</param>
        public UpdateThumbnailImageDataOperationBuilder(IWebServiceConfigurationProvider webServiceConfigurationProvider, IUpdateThumbnailImageDataOperationFactory operationFactory)
            : base(webServiceConfigurationProvider)
        {
            _operationFactory = Guard.ArgumentNotNull(operationFactory, "operationFactory");
        }

        /// <summary>
        /// Builds an update thumbnail image data web operation
        /// </summary>
        /// <returns>The <see cref="IUpdateThumbnailImageDataOperation"/> instance</returns>
        public IUpdateThumbnailImageDataOperation Build()
        {
            var requestDictionary = new Dictionary<IVideoInfoInternal, Uri>();

            foreach (var mediaInfoInternal in _supportMediaInfos)
            {
                // One parameter set is reused for every video, so the id from the previous video
                // must be removed before this one's id is added. The width parameter stays the
                // same for all requests.
                RemoveParameter(ThumbnailIdParameterKey);
                AddParameter(ThumbnailIdParameterKey, mediaInfoInternal.ThumbnailImageId.ToString());

                // The URI is captured per video at this point. Dictionary.Add throws
                // ArgumentException if the same video appears twice in the input.
                requestDictionary.Add(mediaInfoInternal, GetRequestUri());

                LogParameters();
            }

            return _operationFactory.CreateUpdateThumbnailImageDataOperation(requestDictionary);
        }

        /// <summary>
        /// Sets the support media infos to load the thumbnail images from.
        /// </summary>
        /// <param name="supportMediaInfos">The support media infos</param>
        /// <returns>The <see cref="IUpdateThumbnailImageDataOperationBuilder"/> instance</returns>
        public IUpdateThumbnailImageDataOperationBuilder WithSupportMediaInfos(IEnumerable<IVideoInfo> supportMediaInfos)
        {
            // The Select is deferred. A video that does not implement IVideoInfoInternal throws
            // InvalidCastException only when Build enumerates it, not here.
            _supportMediaInfos = Guard.ArgumentNotNull(supportMediaInfos, "supportMediaInfos").Select(info => (IVideoInfoInternal) info);

            return this;
        }

        /// <summary>
        /// Sets an image width to include in the request.
        /// </summary>
        /// <param name="imageWidth">The image width</param>
        /// <returns>The <see cref="IUpdateThumbnailImageDataOperationBuilder"/> instance</returns>
        public IUpdateThumbnailImageDataOperationBuilder WithImageWidth(int imageWidth)
        {
            // Invariant culture keeps the digits free of locale formatting, for example 320 and
            // never a localized form.
            AddParameter(ImageWidthParameterKey, imageWidth.ToString(CultureInfo.InvariantCulture));

            return this;
        }

        /// <summary>
        /// Gets the operation name relative to the base URI.
        /// </summary>
        /// <value>The name relative to base URI.</value>
        protected override string OperationName
        {
            get
            {
                return OperationNameBackingField;
            }
        }
    }
}
