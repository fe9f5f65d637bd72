/*
 * Asks the user to turn on Bluetooth and reports the outcome to the calling activity as an
 * activity result: Ok when continue is pressed, Canceled on back or Home. The enable button asks
 * the default Bluetooth adapter to turn on, then disables itself and enables the continue button.
 * The title and all texts are translated on each start, and the click handlers are attached in
 * OnStart and removed in OnStop.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content.PM;

using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Demo;
using Norlebex.MobileApps.UserInterface.Extensions;
using Bluetooth = Android.Bluetooth;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    [Activity(Theme = "@style/SettingsTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EnableBluetoothActivity : ActivityBase
    {
        private readonly IDemoOverlayViewFactory _demoOverlayViewFactory = CompositionRoot.Container.Resolve<IDemoOverlayViewFactory>();
        private readonly EnableBluetoothViewModel _viewModel = CompositionRoot.Container.Resolve<EnableBluetoothViewModel>();

        private Button _enableBluetoothButton;
        private Button _continueButton;
        private DemoOverlayViewBase _demoOverlayView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            _demoOverlayView = _demoOverlayViewFactory.CreateDemoOverlayView(this, Resource.Layout.EnableBluetoothDemoOverlay);
            SetContentView(_demoOverlayView);

            _enableBluetoothButton = FindViewById<Button>(Resource.Id.enableBluetoothButton);
            _continueButton = FindViewById<Button>(Resource.Id.continueButton);
        }

        protected override void OnStart()
        {
            // The view model is started before base.OnStart and the overlay after it; OnStop stops
            // both after base.OnStop.
            _viewModel.Start();

            base.OnStart();

            _demoOverlayView.Start();

            _enableBluetoothButton.Click += OnEnableBluetoothButtonClick;
            _continueButton.Click += OnContinueButtonClick;

            TranslateLabels();
        }

        protected override void OnStop()
        {
            base.OnStop();

            _viewModel.Stop();
            _demoOverlayView.Stop();

            _enableBluetoothButton.Click -= OnEnableBluetoothButtonClick;
            _continueButton.Click -= OnContinueButtonClick;
        }

        /// <summary>
        /// Sets Canceled and finishes without calling base.OnBackPressed, so the caller always
        /// receives an explicit result.
        /// </summary>
        public override void OnBackPressed()
        {
            base.SetResult(Result.Canceled);
            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                base.SetResult(Result.Canceled);
                Finish();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void OnEnableBluetoothButtonClick(object sender, System.EventArgs e)
        {
            // DefaultAdapter is null on devices without Bluetooth, and the null-conditional call
            // skips Enable in that case; the return value of Enable is not checked.
            Bluetooth.BluetoothAdapter.DefaultAdapter?.Enable();
            // The button states are swapped whether or not Bluetooth actually turns on.
            _enableBluetoothButton.Enabled = false;
            _continueButton.Enabled = true;
        }

        private void OnContinueButtonClick(object sender, System.EventArgs e)
        {
            // Ok tells the calling activity that the user went on after this screen.
            base.SetResult(Result.Ok);
            Finish();
        }

        /// <summary>
        /// Each view's text is looked up by resource id and replaced with the translation for its
        /// key; the description uses the Android-specific key.
        /// </summary>
        private void TranslateLabels()
        {
            SetActivityTitleTranslation(MobileApps.Localization.LocalizationKeys.EnableBluetooth.Title);
            Resource.Id.messageEnableBluetooth.TranslateViewText<TextView>(this, _viewModel.TranslationManager, MobileApps.Localization.LocalizationKeys.EnableBluetooth.Message);
            Resource.Id.descriptionTextEnableBluetooth.TranslateViewText<TextView>(this, _viewModel.TranslationManager, MobileApps.Localization.LocalizationKeys.EnableBluetooth.Description.Android);
            Resource.Id.enableBluetoothButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, MobileApps.Localization.LocalizationKeys.EnableBluetooth.EnableButton);
            Resource.Id.continueButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, MobileApps.Localization.LocalizationKeys.EnableBluetooth.ContinueButton);
        }
    }
}
