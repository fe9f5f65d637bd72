/*
 * Abstract frame-layout base for overlay views that subclasses start and stop; it is created in
 * code from a context only.
 */
using Android.Content;
using Android.Widget;

namespace Norlebex.MobileApps.UserInterface.Demo
{
    public abstract class DemoOverlayViewBase : FrameLayout
    {
        public abstract void Start();
        public abstract void Stop();

        protected DemoOverlayViewBase(Context context) : base(context)
        {
        }
    }
}
