/*
 * Settings screen for the paired streamer, shown in portrait with the settings theme, hosting a
 * new AccessoryConfigurationFragment created with each activity instance.
 */
using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration
{
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class AccessoryConfigurationActivity : SingleFragmentActivityBase
    {
        public AccessoryConfigurationActivity()
            : base(new AccessoryConfigurationFragment(), true)
        {
        }
    }
}
