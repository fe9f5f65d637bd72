/*
 * Exposes one builder per support-media operation as read-only properties.
 */
namespace Norlebex.MobileApps.Web.SupportMedia
{
    public interface ISupportMediaClient
    {
        IGetMediaInfoOperationBuilder GetMediaInfoOperationBuilder { get; }

        IUpdateThumbnailImageDataOperationBuilder UpdateThumbnailImageDataOperationBuilder { get; }
    }
}
