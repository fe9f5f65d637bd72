/*
 * A chainable builder: both With methods return the builder and Build gives the operation. It
 * takes IVideoInfo items, such as IGetMediaInfoOperation returns, and an image width.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Web.Common;

namespace Norlebex.MobileApps.Web.SupportMedia
{
    public interface IUpdateThumbnailImageDataOperationBuilder : IWebOperationBuilder
    {
        IUpdateThumbnailImageDataOperation Build();

        IUpdateThumbnailImageDataOperationBuilder WithSupportMediaInfos(IEnumerable<IVideoInfo> supportMediaInfos);

        IUpdateThumbnailImageDataOperationBuilder WithImageWidth(int imageWidth);
    }
}
