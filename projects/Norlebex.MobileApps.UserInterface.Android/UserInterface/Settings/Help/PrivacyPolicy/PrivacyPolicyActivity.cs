/*
 * Settings screen for the privacy policy: its only content is a new privacy policy fragment handed
 * to the single-fragment base class.
 */
using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.PrivacyPolicy
{
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class PrivacyPolicyActivity : SingleFragmentActivityBase
    {
        public PrivacyPolicyActivity()
            : base(new PrivacyPolicyFragment(), true)
        {
        }
    }
}
