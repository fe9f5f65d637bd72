/*
 * Hosts a single LanguageSettingsFragment in portrait with the settings theme. In OnCreate it
 * turns off the action bar's home/up button, leaving the fragment's Cancel and Done menu items as
 * the action bar's way out. It sets the translated app-settings title on each start.
 */
using Android.OS;
using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.Localization;

namespace Norlebex.MobileApps.UserInterface.Settings.AppSettings.Language
{
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class LanguageSettingsActivity : SingleFragmentActivityBase
    {
        public LanguageSettingsActivity() :
            base(new LanguageSettingsFragment(), true)
        {
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBar.SetDisplayHomeAsUpEnabled(false);
            ActionBar.SetHomeButtonEnabled(false);
        }

        protected override void OnStart()
        {
            base.OnStart();

            SetActivityTitleTranslation(LocalizationKeys.AppSettings.Title);
        }
    }
}
