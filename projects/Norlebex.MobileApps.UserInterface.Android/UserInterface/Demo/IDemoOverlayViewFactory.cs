using Android.App;

namespace Norlebex.MobileApps.UserInterface.Demo
{
    /// <summary>
    /// Interface for creating instances of <see cref="DemoOverlayViewBase"/> implementations.
    /// </summary>
    public interface IDemoOverlayViewFactory
    {
        #region Methods

        /// <summary>
        /// Creates the demo overlay view.
        /// </summary>
        /// <param name="activity">The activity.</param>
        /// <param name="contentViewId">The content view id.</param>
        /// <returns> The demo overlay view.</returns>
        DemoOverlayViewBase CreateDemoOverlayView(Activity activity, int contentViewId);

        #endregion Methods
    }
}
