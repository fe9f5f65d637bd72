namespace Norlebex.MobileApps.Web.SupportMedia.Serialization
{
    /// <summary>
    ///     This is a model to allow the web serializer to serialize from json and from xml.
    /// </summary>
    public sealed class ThumbnailImageData
    {
        #region Construction

        public ThumbnailImageData()
        {
        }

        #endregion

        #region Properties
        /// <summary>
        /// Holds the image as text so the same object can be read from JSON or XML.
        /// </summary>
        public string ImageData { get; set; }

        public string ThumbnailId { get; set; }

        public int Width { get; set; }


        #endregion
    }
}
