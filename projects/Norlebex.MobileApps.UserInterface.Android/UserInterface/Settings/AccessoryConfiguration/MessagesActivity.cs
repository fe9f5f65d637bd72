/*
 * Settings screen hosting a messages fragment that, unlike its sibling screens, gets its accessory
 * configuration view model from the composition container when the activity is constructed.
 */
using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration
{
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class MessagesActivity : SingleFragmentActivityBase
    {
        public MessagesActivity()
            : base(new MessagesFragment(CompositionRoot.Container.Resolve<AccessoryConfigurationViewModel>()), true)
        {
        }
    }
}
