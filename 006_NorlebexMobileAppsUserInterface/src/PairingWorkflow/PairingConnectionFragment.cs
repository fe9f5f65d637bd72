/*
 * Shows the connecting step of accessory pairing: while visible it runs a view model and reflects
 * its discovery, completion and failure events in a status label, with an image matching the
 * selected streamer. Handlers are attached and the view model started in OnStart, and both are
 * undone in OnStop. A successful pairing shows the connected text for a delay and then replaces
 * this fragment with the completed screen. If the fragment is paused at that moment, the
 * replacement is held in a single slot until OnResume runs it. Failure choices either reset the
 * label or return to another activity.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class PairingConnectionFragment : FragmentBase
    {
        /// <summary>
        /// True between OnPause and OnResume; StartFragmentWhenUnpaused reads it to decide whether
        /// a fragment transaction can run now or must wait.
        /// </summary>
        private bool _isPaused;
        /// <summary>
        /// Holds at most one deferred transaction; a later deferral overwrites an earlier one, and
        /// OnResume runs it and then clears it.
        /// </summary>
        private Action _queuedAction;
        /// <summary>
        /// Cached view lookups, filled lazily by the properties below and cleared whenever the
        /// layout is inflated again.
        /// </summary>
        private TextView _statusLabelView;
        private ImageView _accessoryImageView;
        /// <summary>
        /// Resolved from the shared container when the fragment object is built, so the same
        /// instance serves every view this fragment creates.
        /// </summary>
        private readonly PairingConnectionViewModel _viewModel = CompositionRoot.Container.Resolve<PairingConnectionViewModel>();

        public PairingConnectionFragment()
        {
        }

        public PairingConnectionFragment(int fragmentContainerId) : base(fragmentContainerId)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // A new view tree is about to be inflated, so cached lookups from an earlier tree must
            // be dropped or they would point at detached views.
            ResetCachedViews();
            return inflater.Inflate(Resource.Layout.FragmentChoosingAccessory, container, false);
        }

        public override void OnStart()
        {
            // Handlers are attached before the view model starts, so events raised synchronously
            // from inside Start are not missed.
            RegisterEvents();
            _viewModel.Start();

            UpdateLabels();
            UpdateAccessoryImage();

            base.OnStart();
        }

        public override void OnStop()
        {
            // Mirrors OnStart, so a stopped fragment neither receives view model events nor keeps
            // the view model running.
            UnregisterEvents();
            _viewModel.Stop();

            base.OnStop();
        }

        public override void OnResume()
        {
            base.OnResume();

            _isPaused = false;

            // Runs a transaction that was deferred while paused, such as the switch to the
            // completed screen when the delay after success straddled a pause.
            if (_queuedAction != null)
            {
                _queuedAction();
                _queuedAction = null;
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            // From here on, StartFragmentWhenUnpaused defers its transaction instead of committing
            // it.
            _isPaused = true;
        }

        private void OnDeviceDiscovered(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(() => StatusLabelView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.PairingConnection.Connecting));
        }

        private void OnPairingCompleted(object sender, Core.Common.Events.EventArgs<PairingResult> e)
        {
            this.RunOnUIThreadIfAttached(async () =>
            {
                // Only a successful result acts here; any other PairingResult value is ignored by
                // this handler.
                if (e.Data == PairingResult.Successful)
                {
                    StatusLabelView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.PairingConnection.Connected);

                    // The connected text stays on screen for ScreenTransitionDelay; the fragment
                    // may be paused during this wait, which is why the transition goes through
                    // StartFragmentWhenUnpaused.
                    await Task.Delay(_viewModel.ScreenTransitionDelay);

                    StartFragmentWhenUnpaused(new PairingCompletedFragment());
                }
            });
        }

        private void OnPairingFailedMessageBoxClosed(object sender, Core.Common.Events.EventArgs<PairingFailedAction> e)
        {
            this.RunOnUIThreadIfAttached(() =>
            {
                switch (e.Data)
                {
                    case PairingFailedAction.Retry:
                        // Retry only resets the status text to the looking message.
                        StatusLabelView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.PairingConnection.Looking);
                        break;
                    case PairingFailedAction.PairAnotherAccessory:
                        // The other two choices leave this screen through PopToActivity, returning
                        // either to the pairing workflow activity or to the main navigation
                        // activity.
                        PopToActivity(typeof(PairingWorkflowActivity));
                        break;
                    case PairingFailedAction.AbortPairingWorkflow:
                        PopToActivity(typeof(UserInterface.Navigation.NavigationActivity));
                        break;
                    default:
                        // Any enum value without a case throws rather than leaving the screen
                        // unchanged.
                        throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Unsupported PairingFailedAction: {0}", e.Data));
                }
            });
        }

        private void RegisterEvents()
        {
            _viewModel.DeviceDiscovered += OnDeviceDiscovered;
            _viewModel.PairingCompleted += OnPairingCompleted;
            _viewModel.PairingFailedMessageBoxClosed += OnPairingFailedMessageBoxClosed;
        }

        private void UnregisterEvents()
        {
            // Removes exactly the handlers added in RegisterEvents, keeping the subscription count
            // balanced across repeated start and stop cycles.
            _viewModel.DeviceDiscovered -= OnDeviceDiscovered;
            _viewModel.PairingCompleted -= OnPairingCompleted;
            _viewModel.PairingFailedMessageBoxClosed -= OnPairingFailedMessageBoxClosed;
        }

        private void UpdateLabels()
        {
            Activity.SetActionBarTitle(_viewModel.TranslationManager.Translate(LocalizationKeys.PairingConnection.Title));
            StatusLabelView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.PairingConnection.Looking);
        }

        private void UpdateAccessoryImage()
        {
            // Only the two known streamer ids set an image; any other value leaves the image view
            // unchanged, unlike the instruction steps, which throw.
            switch (_viewModel.SelectedStreamer)
            {
                case Streamer.StreamerProId:
                    var pairingStepsConnectingStreamerPro = Resources.GetDrawable(Resource.Drawable.ImgPairingConnectingStreamerPro);
                    AccessoryImageView.SetImageDrawable(pairingStepsConnectingStreamerPro);
                    break;
                case Streamer.StreamerId:
                    var pairingStepsConnectingStreamer = Resources.GetDrawable(Resource.Drawable.ImgPairingConnectingStreamer);
                    AccessoryImageView.SetImageDrawable(pairingStepsConnectingStreamer);
                    break;
            }
        }

        private void PopToActivity(Type activityType)
        {
            var intent = new Intent(Activity, activityType);
            // ClearTop makes Android close the activities above an existing instance of the target
            // in the task and deliver the intent to it, instead of stacking a new copy.
            intent.SetFlags(ActivityFlags.ClearTop);
            StartActivity(intent);
        }

        private void StartFragmentWhenUnpaused(Fragment fragment)
        {
            // The transaction is wrapped in a delegate so it can run now or later from OnResume;
            // it is added to the back stack, so Back returns here.
            Action queuableAction = () => FragmentManager.BeginTransaction()
            .Replace(FragmentContainerId, fragment)
            .SetTransition(Android.Support.V4.App.FragmentTransaction.TransitFragmentOpen)
            .AddToBackStack(null)
            .Commit();

            if (!_isPaused)
            {
                queuableAction();
            }
            else
            {
                _queuedAction = queuableAction;
            }
        }

        /// <summary>
        /// Lookups go through View, so they are only valid after OnCreateView; the cached result is
        /// reused until ResetCachedViews runs.
        /// </summary>
        public TextView StatusLabelView => _statusLabelView ?? (_statusLabelView = View.FindViewById<TextView>(Resource.Id.FragmentChoosingAccessory_TextView_StatusLabel));

        public ImageView AccessoryImageView => _accessoryImageView ?? (_accessoryImageView = View.FindViewById<ImageView>(Resource.Id.FragmentChoosingAccessory_ImageView_AccessoryImage));

        /// <summary>
        /// Called from OnCreateView; clearing both fields forces the next property access to search
        /// the current view.
        /// </summary>
        public void ResetCachedViews()
        {
            _statusLabelView = null;
            _accessoryImageView = null;
        }
    }
}
