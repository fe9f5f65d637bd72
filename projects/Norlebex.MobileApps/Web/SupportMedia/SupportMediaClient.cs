namespace Norlebex.MobileApps.Web.SupportMedia
{
    using Core;

    /// <summary>
    /// Client to communicate with the support media web service
    /// </summary>
    public sealed class SupportMediaClient : ISupportMediaClient
    {
        private readonly IGetMediaInfoOperationBuilder _getMediaInfoOperationBuilder;
        private readonly IUpdateThumbnailImageDataOperationBuilder _updateThumbnailImageDataOperationBuilder;

        /// <summary>
        /// Initializes a new instance of the <see cref="SupportMediaClient"/> class.
        /// </summary>
        /// <param name="getMediaInfoOperationBuilder">The get media info operation builder</param>
        /// <param name="updateThumbnailImageDataOperationBuilder">The update thumbnail image data operation builder</param>
        public SupportMediaClient(IGetMediaInfoOperationBuilder getMediaInfoOperationBuilder, IUpdateThumbnailImageDataOperationBuilder updateThumbnailImageDataOperationBuilder)
        {
            _getMediaInfoOperationBuilder = Guard.ArgumentNotNull(getMediaInfoOperationBuilder, "getMediaInfoOperationBuilder");
            _updateThumbnailImageDataOperationBuilder = Guard.ArgumentNotNull(updateThumbnailImageDataOperationBuilder, "updateThumbnailImageDataOperationBuilder");
        }

        /// <summary>
        /// Gets the operation builder to retrieve list of support media information
        /// </summary>
        /// <value>The <see cref="IGetMediaInfoOperationBuilder"/> instance.</value>
        public IGetMediaInfoOperationBuilder GetMediaInfoOperationBuilder
        {
            get
            {
                // Every read of this property clears the builder's values. All With... calls and
                // Build must therefore chain off a single read. Reading the property again resets
                // a builder that is only partly configured, because both reads return the same
                // shared instance.
                _getMediaInfoOperationBuilder.ClearValues();

                return _getMediaInfoOperationBuilder;
            }
        }

        /// <summary>
        /// Gets the operation builder to update the thumbnail image data of the provided support media infos
        /// </summary>
        /// <value>The UpdateThumbnailImageDataOperationBuilder instance</value>
        public IUpdateThumbnailImageDataOperationBuilder UpdateThumbnailImageDataOperationBuilder
        {
            get
            {
                // This builder is a shared instance, just like the get media info builder. Each
                // read clears the parameters it collected before, including the image width.
                _updateThumbnailImageDataOperationBuilder.ClearValues();

                return _updateThumbnailImageDataOperationBuilder;
            }
        }
    }
}
