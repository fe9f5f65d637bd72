/*
 * Portrait-only activity that hosts a new AppSettingsFragment through SingleFragmentActivityBase,
 * with the settings theme and the demo overlay turned on.
 */
namespace Norlebex.MobileApps.UserInterface.Settings.AppSettings
{
    using Android;
    using Android.App;
    using Android.Content.PM;
    using Norlebex.MobileApps.UserInterface.Common;

    [Activity(
        Theme = "@style/SettingsTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class AppSettingsActivity : SingleFragmentActivityBase
    {
        public AppSettingsActivity()
        : base(new AppSettingsFragment(), hasDemoOverlay: true)
        {
        }
    }
}
