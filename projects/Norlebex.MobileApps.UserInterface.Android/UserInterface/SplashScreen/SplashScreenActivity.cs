/*
 * Serves as the launcher activity: it shows the splash layout and then picks the next screen right
 * away. The remote control opens if a device has been connected before, otherwise the introduction
 * opens, and the splash activity then finishes itself.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Startup;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.RemoteControl;
using Norlebex.MobileApps.UserInterface.Introduction;

namespace Norlebex.MobileApps.UserInterface.SplashScreen
{
    [Activity(MainLauncher = true, Theme = "@style/SplashScreenTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashScreenActivity : ActivityBase
    {
        private readonly StartupViewModel _viewModel = CompositionRoot.Container.Resolve<StartupViewModel>();

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.SplashScreen);
            // The next screen is chosen during OnCreate, so the splash layout is shown only until
            // that activity takes over.
            LaunchStartupActivity();
        }

        protected override void OnStart()
        {
            base.OnStart();
            SetActivityTitleTranslation(LocalizationKeys.ApplicationName);
        }

        private void LaunchStartupActivity()
        {
            if (_viewModel.ConnectionSettings.HasPreviouslyConnectedDevice)
                StartActivity(typeof(RemoteControlMasterActivity));
            else
                StartActivity(typeof(IntroductionActivity));

            // Finishing removes the splash from the back stack, so back from the next screen does
            // not return to it.
            Finish();
        }
    }
}
