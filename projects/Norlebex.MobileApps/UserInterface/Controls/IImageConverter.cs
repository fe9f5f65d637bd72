namespace Norlebex.MobileApps.UserInterface.Controls
{
    /// <summary>
    /// Provides platform specific image processing services.
    /// </summary>
    public interface IImageConverter
    {
        /// <summary>
        /// Creates the image from a specified byte array.
        /// </summary>
        /// <param name="imageData">The image data.</param>
        IResizableImageContainer FromByteArray(byte[] imageData);
    }
}
