/*
 * Sets a view's background through whichever API the running Android version offers.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;

namespace Norlebex.MobileApps.UserInterface.Extensions
{
    public static class ViewExtensions
    {
        public static void SetBackgroundSupport(this View view, Drawable drawable)
        {
            // SDK levels below 16 take the older setter; 16 and above assign the Background
            // property.
            if ((int) Build.VERSION.SdkInt < 16)
            {
                view.SetBackgroundDrawable(drawable);
            }
            else
            {
                view.Background = drawable;
            }
        }
    }
}
