/*
 * Hosts a single HelpFragment in portrait with the settings theme and has no lifecycle overrides
 * of its own.
 */
using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.Help
{
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class HelpActivity : SingleFragmentActivityBase
    {
        public HelpActivity():
            base(new HelpFragment(), true)
        {
            
        }
    }
}
