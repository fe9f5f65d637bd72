using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.Troubleshooting
{
    /// <summary>
    /// Shows one troubleshooting problem; the intent names it by its index in the troubleshooting list.
    /// </summary>
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class TroubleshootingItemActivity : SingleFragmentActivityBase
    {
        public const string ItemIndexExtra = "TroubleshootingItemIndex";

        public TroubleshootingItemActivity()
            : base(new TroubleshootingItemFragment(), true)
        {
        }
    }
}
