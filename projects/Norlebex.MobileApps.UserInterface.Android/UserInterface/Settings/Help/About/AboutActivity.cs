/*
 * Hosts a single AboutFragment in portrait with the settings theme and sets the translated About
 * title each time it starts.
 */
using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.About
{
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class AboutActivity : SingleFragmentActivityBase
    {
        public AboutActivity() :
            base(new AboutFragment(), true)
        {
        }

        protected override void OnStart()
        {
            base.OnStart();

            SetActivityTitleTranslation(LocalizationKeys.Help.About);
        }
    }
}
