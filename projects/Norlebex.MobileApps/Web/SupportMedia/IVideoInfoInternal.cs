namespace Norlebex.MobileApps.Web.SupportMedia
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Representation of the detailed information of support media files
    /// </summary>
    public interface IVideoInfoInternal : IVideoInfo, INotifyPropertyChanged
    {        
        /// <summary>
        /// Gets the ID of the thumbnail image.
        /// </summary>
        /// <value>
        /// The thumbnail image ID.
        /// </value>
        Guid ThumbnailImageId { get; }

        /// <summary>
        /// Update the thumbnail image data.
        /// </summary>
        /// <param name="data">The image data as byte array.</param>
        void UpdateThumbnailImageData(byte[] data);
    }
}
