using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration
{
    /// <summary>
    /// Hosts the during-call options for the buttons the connected streamer has; a streamer with a function button
    /// gets the two-button layout.
    /// </summary>
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class DuringCallOptionsActivity : SingleFragmentActivityBase
    {
        public DuringCallOptionsActivity()
            : base(new DuringCallOptionsFragment(), true)
        {
        }
    }
}
