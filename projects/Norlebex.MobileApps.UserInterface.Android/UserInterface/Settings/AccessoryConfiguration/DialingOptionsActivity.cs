using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration
{
    /// <summary>
    /// Hosts the dialing options for the buttons the connected streamer has; a streamer with a function button gets
    /// the two-button layout.
    /// </summary>
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class DialingOptionsActivity : SingleFragmentActivityBase
    {
        public DialingOptionsActivity()
            : base(new DialingOptionsFragment(), true)
        {
        }
    }
}
