namespace Norlebex.MobileApps.UserInterface.Controls
{
    /// <summary>
    /// An interface of a class containing platform specific image
    /// </summary>
    public interface IImageContainer
    {
        /// <summary>
        /// The caller picks the platform image type; the container returns that image typed as T.
        /// </summary>
        T GetImage<T>() where T: class;
    }
}
