/*
 * Runs the streamer search screen. While started, it listens to the view model, starts the search
 * and redraws the device list and status from PairingSettings whenever those settings change. A
 * connect tap in a list row starts one pairing attempt at a time, tracked by _connectCancellation.
 * The result either opens the connected screen or fills the failure panel, whose start over button
 * restarts the search. OnStop cancels any pending attempt, unsubscribes and stops the view model,
 * so each OnStart and OnStop pair must stay balanced.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.ModelServices.Connectivity;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Demo;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.PairingWorkflow.Adapters;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// Searches for streamers while started and lists the ones found; connecting to one pairs it and tests the
    /// connection, then opens the connected screen or shows why it failed.
    /// </summary>
    [Activity(Theme = "@style/PairingWorkflowTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class AccessoryDiscoveryActivity : ActivityBase
    {
        private readonly IDemoOverlayViewFactory _demoOverlayViewFactory = CompositionRoot.Container.Resolve<IDemoOverlayViewFactory>();
        private readonly AccessoryDiscoveryViewModel _viewModel = CompositionRoot.Container.Resolve<AccessoryDiscoveryViewModel>();

        private DemoOverlayViewBase _demoOverlayView;
        private AccessoryDiscoveryItemLayoutArrayAdapter _adapter;
        private TextView _statusLabel;
        private TextView _selectDeviceLabel;
        private View _failureView;
        private TextView _failureMessage;
        private Button _startOverButton;
        /// <summary>
        /// This is non-null exactly while a pairing attempt is pending. It both marks the screen as
        /// connecting and identifies which attempt's result may still be applied.
        /// </summary>
        private CancellationTokenSource _connectCancellation;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            _demoOverlayView = _demoOverlayViewFactory.CreateDemoOverlayView(this, Resource.Layout.AccessoryDiscovery);
            SetContentView(_demoOverlayView);

            _statusLabel = FindViewById<TextView>(Resource.Id.AccessoryDiscovery_StatusLabel);
            _selectDeviceLabel = FindViewById<TextView>(Resource.Id.AccessoryDiscovery_SelectDeviceLabel);
            _failureView = FindViewById(Resource.Id.AccessoryDiscovery_FailureView);
            _failureMessage = FindViewById<TextView>(Resource.Id.AccessoryDiscovery_FailureMessage);
            _startOverButton = FindViewById<Button>(Resource.Id.AccessoryDiscovery_StartOverButton);

            // The connect text is translated once here and handed to the adapter, so it is not
            // retranslated on later starts.
            _adapter = new AccessoryDiscoveryItemLayoutArrayAdapter(this, _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryDiscovery.ItemLayout.Connect))
            {
                ConnectButtonClickAction = OnConnectButtonClick
            };
            FindViewById<ListView>(Resource.Id.AccessoryDiscovery_DeviceList).Adapter = _adapter;
        }

        protected override void OnStart()
        {
            base.OnStart();

            _demoOverlayView.Start();

            // Handlers are attached before Start so that any event the view model raises while
            // starting the search reaches them.
            _viewModel.PairingSettings.PropertyChanged += OnPairingSettingsPropertyChanged;
            _viewModel.DiscoveryTimeoutExceeded += OnDiscoveryTimeoutExceeded;
            _viewModel.LegacyDeviceDiscovered += OnLegacyDeviceDiscovered;
            _startOverButton.Click += OnStartOverButtonClick;

            // Starting the view model starts the search.
            _viewModel.Start();

            TranslateLabels();
            // A failure shown on an earlier visit is hidden on each return to the screen.
            _failureView.Visibility = ViewStates.Gone;
            UpdateView();
        }

        protected override void OnStop()
        {
            base.OnStop();

            // Cancelling first makes a pending attempt either end with OperationCanceledException
            // or have its result ignored, so no screen is opened after the activity has stopped.
            CancelConnecting();

            _viewModel.PairingSettings.PropertyChanged -= OnPairingSettingsPropertyChanged;
            _viewModel.DiscoveryTimeoutExceeded -= OnDiscoveryTimeoutExceeded;
            _viewModel.LegacyDeviceDiscovered -= OnLegacyDeviceDiscovered;
            _startOverButton.Click -= OnStartOverButtonClick;

            _viewModel.Stop();
            _demoOverlayView.Stop();
        }

        /// <summary>
        /// Runs on the UI thread from a row's connect button, and a tap while an attempt is pending
        /// is ignored. The attempt's own source is kept in a local so the continuation can tell
        /// whether it is still current.
        /// </summary>
        private async void OnConnectButtonClick(IDeviceInfo deviceInfo)
        {
            if (_connectCancellation != null)
            {
                return;
            }

            var cancellation = new CancellationTokenSource();
            _connectCancellation = cancellation;
            _failureView.Visibility = ViewStates.Gone;
            // The view is redrawn now so the status reads Connecting and the select label is
            // hidden while pairing runs.
            UpdateView();

            PairingResult result;
            try
            {
                result = await _viewModel.PairAndTestConnection(deviceInfo, cancellation.Token);
            }
            catch (OperationCanceledException)
            {
                // A cancelled attempt returns quietly. When it was cancelled through
                // CancelConnecting, the field has already been cleared.
                return;
            }

            RunOnUiThread(() =>
            {
                // Stale result check: if the activity was stopped (field null) or a newer attempt
                // began, for example after stop, restart and another tap, this older result is
                // dropped.
                if (_connectCancellation != cancellation)
                {
                    return;
                }

                _connectCancellation = null;
                if (result == PairingResult.Connected)
                {
                    // No redraw is needed because the screen is being left.
                    StartActivity(typeof(AccessoryConnectedActivity));
                    return;
                }

                // Any other result shows its message. The redraw that follows leaves Connecting
                // and shows the found devices again.
                ShowFailure(result);
                UpdateView();
            });
        }

        private void OnPairingSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any PairingSettings property change redraws the whole view, posted to the UI thread
            // because views may only be changed there.
            RunOnUiThread(UpdateView);
        }

        /// <summary>
        /// The view model has already run the chosen action; after switching to demo mode the search is started
        /// again, so the demo streamer is found.
        /// </summary>
        private void OnDiscoveryTimeoutExceeded(object sender, AccessoryDiscoveryTimeOutEventArgs e)
        {
            // Other timeout actions need nothing from this screen. No view is touched here, so
            // there is no hop to the UI thread.
            if (e.TimeOutAction == AccessoryDiscoveryTimeOutAction.EnableDemo)
            {
                _viewModel.HandleDiscoveryTimeoutAction(AccessoryDiscoveryTimeOutAction.RestartSearch);
            }
        }

        private void OnLegacyDeviceDiscovered(object sender, EventArgs e)
        {
            // Shows the legacy message without cancelling a pending attempt or redrawing the list.
            RunOnUiThread(() => ShowFailure(PairingResult.LegacyDevice));
        }

        private void OnStartOverButtonClick(object sender, EventArgs e)
        {
            _failureView.Visibility = ViewStates.Gone;
            // Only the failure panel is hidden here; the status and list change on the next
            // UpdateView.
            _viewModel.HandleDiscoveryTimeoutAction(AccessoryDiscoveryTimeOutAction.RestartSearch);
        }

        private void CancelConnecting()
        {
            if (_connectCancellation != null)
            {
                _connectCancellation.Cancel();
                // Clearing the field lets a new tap start an attempt and makes the cancelled
                // attempt's continuation ignore its result.
                _connectCancellation = null;
            }
        }

        private void UpdateView()
        {
            var isConnecting = _connectCancellation != null;
            var devices = _viewModel.PairingSettings.DiscoveredDevices;

            // The adapter is refilled from scratch on every redraw, so after each redraw it holds
            // exactly DiscoveredDevices in their order.
            _adapter.Clear();
            foreach (var device in devices)
            {
                _adapter.Add(device);
            }

            // Connecting takes precedence, then found devices, then searching. For example, two
            // devices while pairing shows Connecting and hides the select label. Two devices while
            // idle shows DeviceFound with the label visible, and no devices shows Searching.
            string statusKey = isConnecting ? LocalizationKeys.AccessoryDiscovery.Connecting
                : devices.Count > 0 ? LocalizationKeys.AccessoryDiscovery.DeviceFound : LocalizationKeys.AccessoryDiscovery.Searching;
            _statusLabel.Text = _viewModel.TranslationManager.Translate(statusKey);
            _selectDeviceLabel.Visibility = !isConnecting && devices.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        private void ShowFailure(PairingResult result)
        {
            string messageKey;
            // Each known failure maps to its own message. Any other result, Connected included,
            // falls to the unknown failure text.
            switch (result)
            {
                case PairingResult.NotFitted:
                    messageKey = LocalizationKeys.AccessoryConnectionFailed.Message.NotFitted;
                    break;
                case PairingResult.InvalidFitting:
                    messageKey = LocalizationKeys.AccessoryConnectionFailed.Message.InvalidFitting;
                    break;
                case PairingResult.ApplicationUpgradeRequired:
                    messageKey = LocalizationKeys.AccessoryConnectionFailed.Message.ApplicationUpgradeRequired;
                    break;
                case PairingResult.LegacyDevice:
                    messageKey = LocalizationKeys.AccessoryConnectionFailed.Message.LegacyDevice;
                    break;
                default:
                    messageKey = LocalizationKeys.AccessoryConnectionFailed.Message.UnknownFailure;
                    break;
            }

            _failureMessage.Text = _viewModel.TranslationManager.Translate(messageKey);
            _failureView.Visibility = ViewStates.Visible;
        }

        private void TranslateLabels()
        {
            // This runs on every OnStart, so the labels follow the language current at that time.
            SetActivityTitleTranslation(LocalizationKeys.AccessoryDiscovery.Title);

            Resource.Id.AccessoryDiscovery_InstructionsLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryDiscovery.PairingInstructions);
            Resource.Id.AccessoryDiscovery_SelectDeviceLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryDiscovery.SelectDevice);
            Resource.Id.AccessoryDiscovery_FailureLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConnectionFailed.Label);
            Resource.Id.AccessoryDiscovery_StartOverButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConnectionFailed.StartOver);
        }
    }
}
