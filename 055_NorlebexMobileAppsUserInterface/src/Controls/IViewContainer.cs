namespace Norlebex.MobileApps.UserInterface.Controls
{
    /// <summary>
    /// An interface to hold data and behavior for iOS &amp; Android alert dialog views.
    /// </summary>
    public interface IViewContainer
    {
        /// <summary>
        /// Provides the view contained.
        /// </summary>
        T GetView<T>() where T : class;
    }
}
