namespace Norlebex.MobileApps.UserInterface.Controls
{
    /// <summary>
    /// Provides a platform specific Image object.
    /// </summary>
    public interface IImageContainer
    {
        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <typeparam name="T">Platform specific Image type.</typeparam>
        T GetImage<T>() where T : class;
    }
}
