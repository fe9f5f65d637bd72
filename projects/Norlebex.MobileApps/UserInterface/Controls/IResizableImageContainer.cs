namespace Norlebex.MobileApps.UserInterface.Controls
{
    /// <summary>
    /// Represents a resizable image.
    /// </summary>
    public interface IResizableImageContainer
    {
        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <typeparam name="T">The type of the image.</typeparam>
        /// <param name="desiredWidth">The desired width.</param>
        /// <param name="desiredHeight">The desired height.</param>
        T GetImage<T>(int desiredWidth, int desiredHeight) where T : class;

        /// <summary>
        /// Broadens its own type to the base form.
        /// </summary>
        IImageContainer AsImageContainer();
    }
}
