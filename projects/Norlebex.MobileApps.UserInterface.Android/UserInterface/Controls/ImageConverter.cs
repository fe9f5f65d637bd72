/*
 * Wraps raw image bytes in a resizable container without decoding them; the container decodes them
 * only when an image is requested.
 */
namespace Norlebex.MobileApps.UserInterface.Controls
{
    public sealed class ImageConverter : IImageConverter
    {
        public ImageConverter()
        {
        }

        public IResizableImageContainer FromByteArray(byte[] imageData) => new ResizableImageContainer(imageData);
    }
}
