/*
 * Hosts LinksFragment as the content of a portrait-locked activity in the settings theme, opened
 * from HelpFragment's links button.
 */
using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.Links
{
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class LinksActivity : SingleFragmentActivityBase
    {
        #region Constructors

        public LinksActivity()
            : base(new LinksFragment(), true)
        {
        }

        #endregion
    }
}
