/*
 * Portrait-only activity that hosts a new AccessoryConnectivityFragment through
 * SingleFragmentActivityBase, with the demo overlay turned on and its own theme.
 */
namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConnectivity
{
    using Android;
    using Android.App;
    using Android.Content.PM;
    using Norlebex.MobileApps.UserInterface.Common;

    [Activity(
        Theme = "@style/AccessoryConnectivityTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class AccessoryConnectivityActivity : SingleFragmentActivityBase
    {
        public AccessoryConnectivityActivity()
        : base(new AccessoryConnectivityFragment(), hasDemoOverlay: true)
        {
        }
    }
}
