/*
 * Root settings screen: hands a new settings fragment to the single-fragment base class and adds
 * no state of its own.
 */
using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings
{
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class SettingsActivity : SingleFragmentActivityBase
    {
        public SettingsActivity()
            : base(new SettingsFragment(), true)
        {
        }
    }
}
