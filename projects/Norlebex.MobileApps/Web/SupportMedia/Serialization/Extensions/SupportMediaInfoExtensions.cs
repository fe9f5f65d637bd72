/*
 * Turns a SupportMediaInfo transfer object into a VideoInfo. It converts the integer media type,
 * the instruction GUID, the thumbnail id string and the duration in seconds into model values, and
 * it refuses any record whose media type is not Video with InvalidOperationException.
 */
using System;
using Norlebex.MobileApps.Web.Common;

namespace Norlebex.MobileApps.Web.SupportMedia.Serialization.Extensions
{
    public static class SupportMediaInfoExtensions
    {
        #region From and to DTO

        public static IVideoInfo ToVideoInfo(this SupportMediaInfo supportMediaInfo)
        {
            // An unmapped media code throws ArgumentOutOfRangeException from ToMediaType before
            // the Video check is reached.
            var mediaType = supportMediaInfo.MediaType.ToMediaType();

            if (mediaType != MediaType.Video)
            {
                throw new InvalidOperationException("Unable to convert the given SupportMediaInfo to a IVideoInfo");
            }

            // new Guid throws if ThumbnailImageId is null or not GUID text, and an unrecognised
            // instruction GUID becomes None without failing. Duration counts seconds, so 95
            // becomes 1 minute 35 seconds.
            return new VideoInfo(supportMediaInfo.Url,
                                 supportMediaInfo.InstructionTypeIdGuid.ToInstructionType(),
                                 new Guid(supportMediaInfo.ThumbnailImageId),
                                 supportMediaInfo.Timestamp,
                                 supportMediaInfo.Description,
                                 supportMediaInfo.Title,
                                 new TimeSpan(0, 0, 0, supportMediaInfo.Duration),
                                 supportMediaInfo.FileSize,
                                 supportMediaInfo.Height,
                                 supportMediaInfo.Width);
        }

        #endregion
    }

}
