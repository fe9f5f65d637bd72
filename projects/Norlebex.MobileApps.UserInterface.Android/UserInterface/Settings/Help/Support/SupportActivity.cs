/*
 * Settings screen for support: hosts a new support fragment through the single-fragment base class
 * and has no other state of its own.
 */
using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.Support
{
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class SupportActivity : SingleFragmentActivityBase
    {
        public SupportActivity()
            : base(new SupportFragment(), true)
        {
        }
    }
}
