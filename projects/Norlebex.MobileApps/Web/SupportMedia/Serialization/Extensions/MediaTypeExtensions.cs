/*
 * Converts MediaType to and from the integer codes 0 through 4 used in transfer objects, and each
 * direction throws ArgumentOutOfRangeException outside that mapping. None has its own code, 0, so
 * every mapped value round-trips: Video gives 1, and 1 gives Video.
 */
using System;
using System.Globalization;

namespace Norlebex.MobileApps.Web.SupportMedia.Serialization.Extensions
{
    public static class MediaTypeExtensions
    {
        #region From and to DTO

        /// <summary>
        /// The returned code comes from this explicit table rather than the enum's underlying
        /// value, so renumbering the enum does not change what is sent.
        /// </summary>
        public static int ToDataTransferObject(this MediaType mediaType)
        {
            switch(mediaType)
            {
                case MediaType.None:
                    return 0;
                case MediaType.Video:
                    return 1;
                case MediaType.Image:
                    return 2;
                case MediaType.Iframe:
                    return 3;
                case MediaType.Link:
                    return 4;
                default:
                {
                    throw new ArgumentOutOfRangeException("mediaType",
                                                          string.Format(CultureInfo.InvariantCulture,
                                                                        "Unsupported value for mediaType: {0}", mediaType));
                }
            }
        }

        /// <summary>
        /// Codes from the service come through here, so 5 or any negative number throws instead of
        /// being treated as None.
        /// </summary>
        public static MediaType ToMediaType(this int mediaType)
        {
            switch (mediaType)
            {
                case 0:
                    return MediaType.None;
                case 1:
                    return MediaType.Video;
                case 2:
                    return MediaType.Image;
                case 3:
                    return MediaType.Iframe;
                case 4:
                    return MediaType.Link;
                default:
                {
                    throw new ArgumentOutOfRangeException("mediaType",
                                                          string.Format(CultureInfo.InvariantCulture,
                                                                        "Unsupported value for mediaType: {0}", mediaType));
                }
            }
        }

        #endregion
    }
}
