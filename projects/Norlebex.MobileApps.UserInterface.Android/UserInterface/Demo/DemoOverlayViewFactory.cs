namespace Norlebex.MobileApps.UserInterface.Demo
{
    using Android.App;

    /// <summary>
    /// Android implementation of the <see cref="IDemoOverlayViewFactory"/>.
    /// </summary>
    public sealed class DemoOverlayViewFactory : IDemoOverlayViewFactory
    {
        /// <inheritdoc />
        public DemoOverlayViewBase CreateDemoOverlayView(Activity activity, int contentViewId)
        {
            // The view is created per activity; the caller owns calling Start and Stop on it.
            return new DemoOverlayView(activity, contentViewId);
        }
    }
}
