/*
 * Settings screen that lists troubleshooting problems; the activity only hands a new
 * troubleshooting fragment to the single-fragment base class.
 */
using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.Troubleshooting
{
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class TroubleshootingActivity : SingleFragmentActivityBase
    {
        public TroubleshootingActivity()
            : base(new TroubleshootingFragment(), true)
        {
        }
    }
}
