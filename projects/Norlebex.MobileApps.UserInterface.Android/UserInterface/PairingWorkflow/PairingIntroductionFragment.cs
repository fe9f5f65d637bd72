/*
 * Shows the first pairing screen and starts the pairing workflow. On creation it asks the user to
 * turn Bluetooth on when there is no adapter or the adapter is off, and then starts the workflow
 * in a view model resolved from the composition container. While the fragment is started, the view
 * model runs, the labels and continue button get translated text, and the button opens the pairing
 * instructions screen. A canceled result from any started activity finishes the host activity. The
 * host calls EndPairingWorkflow when it finishes.
 */
using System;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// Pairing introduction fragment.
    /// </summary>
    public sealed class PairingIntroductionFragment : Fragment
    {
        private Button _continueButton;
        private TextView _comPilot2Label;
        private TextView _nanoComLabel;
        private readonly PairingIntroductionViewModel _viewModel = CompositionRoot.Container.Resolve<PairingIntroductionViewModel>();
        /// <summary>
        /// Passed to StartActivityForResult and handed back to OnActivityResult; that method does
        /// not compare it, so any canceled result is handled the same way.
        /// </summary>
        private const int EnableBluetoothRequestCode = 1;

        #region Overridden methods

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A null DefaultAdapter means the device has no Bluetooth adapter at all; in that case
            // and when Bluetooth is off, the enable screen is launched.
            if (BluetoothAdapter.DefaultAdapter == null || !BluetoothAdapter.DefaultAdapter.IsEnabled)
            {
                var intent = new Intent(Activity, typeof(EnableBluetoothActivity));
                StartActivityForResult(intent, EnableBluetoothRequestCode);
            }
            // Runs in both branches right away, without waiting for the result of the Bluetooth
            // request.
            _viewModel.StartPairingWorkflow();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.PairingIntroductionFragment, container, false);
            _continueButton = view.FindViewById<Button>(Resource.Id.ContinueButton);
            _comPilot2Label = view.FindViewById<TextView>(Resource.Id.ComPilot2Label);
            _nanoComLabel = view.FindViewById<TextView>(Resource.Id.NanoComLabel);
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            _viewModel.Start();
            TranslateLabels();
            // The handler is added here and removed in OnStop, so each start and stop pair leaves
            // one subscription; _continueButton must already be set by OnCreateView.
            _continueButton.Click += OnContinueButtonClicked;
        }

        public override void OnStop()
        {
            base.OnStop();
            _viewModel.Stop();
            _continueButton.Click -= OnContinueButtonClicked;
        }

        public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Any Canceled result finishes the host activity; its OnStop then sees IsFinishing and
            // ends the workflow through EndPairingWorkflow.
            if (resultCode == Result.Canceled)
                Activity.Finish();
            base.OnActivityResult(requestCode, resultCode, data);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called by the host activity's OnStop only when the activity is finishing, not on every
        /// stop.
        /// </summary>
        public void EndPairingWorkflow()
        {
            _viewModel.EndPairingWorkflow();
        }

        private void OnContinueButtonClicked(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(PairingInstructionsActivity));
        }

        private void TranslateLabels()
        {
            _comPilot2Label.Text = _viewModel.TranslationManager.TranslateEnum(ProductId.ComPilot2);
            _nanoComLabel.Text = _viewModel.TranslationManager.TranslateEnum(ProductId.NanoCom);
            _continueButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.PairingIntroduction.ContinueButton);
            // The message view is looked up by id in this fragment's view and filled by an
            // extension method using the view model's translation manager.
            Resource.Id.Message.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.PairingIntroduction.Message);
        }
        #endregion
    }
}
