namespace Norlebex.MobileApps.Web.SupportMedia
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Factory for the <see cref="UpdateThumbnailImageDataOperation"/>
    /// </summary>
    public interface IUpdateThumbnailImageDataOperationFactory
    {
        /// <summary>
        /// Creates an update thumbnail image data operation
        /// </summary>
        /// <param name="requestDictionary">The request dictionary</param>
        /// <returns>The <see cref="UpdateThumbnailImageDataOperation"/> instance</returns>
        UpdateThumbnailImageDataOperation CreateUpdateThumbnailImageDataOperation(Dictionary<IVideoInfoInternal, Uri> requestDictionary);
    }
}
