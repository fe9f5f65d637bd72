/*
 * Hosts ComPilotAir2HelpFragment as the content of a portrait-locked activity in the settings
 * theme, opened by type from HelpFragment.
 */
using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.Instructions
{
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class ComPilotAir2HelpActivity : SingleFragmentActivityBase
    {
        #region Constructors

        public ComPilotAir2HelpActivity()
            : base(new ComPilotAir2HelpFragment(), true)
        {
        }

        #endregion
    }
}
