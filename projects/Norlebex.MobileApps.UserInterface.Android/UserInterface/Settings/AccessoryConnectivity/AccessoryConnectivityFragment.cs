/*
 * Shows the connection state of a streaming accessory and of the left and right Hi devices, with
 * battery text and buttons to check each side. Static tables map product ids and connection states
 * to drawables and label keys. Views are found and given initial images in OnCreateView; OnStart
 * attaches handlers, starts the view model and sets translated texts; OnStop undoes both in
 * reverse order. View model property changes, command CanExecuteChanged and streamer status
 * updates refresh the matching views through RunOnUIThreadIfAttached, while layout changes of
 * three views feed a cached width calculation that sizes a spacer between the Hi images.
 */
namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConnectivity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using Norlebex.MobileApps.Composition;
    using Norlebex.MobileApps.Localization;
    using Norlebex.MobileApps.Model.Common;
    using Norlebex.MobileApps.Model.Streamer;
    using Norlebex.MobileApps.ModelServices.Services;
    using Norlebex.MobileApps.ProductCatalog.Common;
    using Norlebex.MobileApps.UserInterface.Common;
    using Norlebex.MobileApps.UserInterface.Extensions;
    using Norlebex.MobileApps.UserInterface.ViewModels.Settings.AccessoryConnectivity;

    public sealed class AccessoryConnectivityFragment : Android.App.Fragment
    {
        /// <summary>
        /// Resolved from the container once per fragment instance, when the instance is created.
        /// </summary>
        private readonly AccessoryConnectivityViewModel _viewModel = CompositionRoot.Container.Resolve<AccessoryConnectivityViewModel>();

        private Button _checkLeftButton;
        private Button _checkRightButton;
        private ImageView _accessoryImageView;
        private TextView _accessoryLabel;
        private ImageView _leftHiImageView;
        private TextView _leftHiLabel;
        private ImageView _rightHiImageView;
        private TextView _rightHiLabel;
        private View _hiImageSpacerView;
        private ViewGroup _leftHiGroup;
        private ViewGroup _rightHiGroup;
        private TextView _batteryStatusTextView;

        /// <summary>
        /// Last measured widths in pixels; each stays null until its view reports a layout change,
        /// and the spacer is sized only once all three have values.
        /// </summary>
        private int? _leftHiWidth;
        private int? _rightHiWidth;
        private int? _accessoryWidth;

        /// <summary>
        /// Indexed first by product, then by connectability; UpdateAccessoryImageAndLabel indexes
        /// it directly once IsProductIdValid passes, so a valid product needs an entry here for
        /// every state it can report.
        /// </summary>
        private static readonly Dictionary<ProductId, Dictionary<StreamerConnectabilityState, int>> AccessoryImageResources =
            new Dictionary<ProductId, Dictionary<StreamerConnectabilityState, int>>
            {
                {
                    ProductId.ComPilot2, new Dictionary<StreamerConnectabilityState, int>
                    {
                        { StreamerConnectabilityState.Unlocked, Resource.Drawable.com_pilot_2_locked_medium },
                        { StreamerConnectabilityState.Locked, Resource.Drawable.com_pilot_2_unlocked_medium },
                        { StreamerConnectabilityState.Undefined, Resource.Drawable.com_pilot_2_no_connection_medium },
                    }
                },
                {
                    ProductId.ComPilotAir2, new Dictionary<StreamerConnectabilityState, int>
                    {
                        { StreamerConnectabilityState.Unlocked, Resource.Drawable.com_pilot_air_2_locked_medium },
                        { StreamerConnectabilityState.Locked, Resource.Drawable.com_pilot_air_2_unlocked_medium },
                        { StreamerConnectabilityState.Undefined, Resource.Drawable.com_pilot_air_2_no_connection_medium },
                    }
                },
            };

        /// <summary>
        /// Localization keys for the accessory label, keyed by the same two products as the image
        /// table.
        /// </summary>
        private static readonly Dictionary<ProductId, string> AccessoryLabelStringResources = new Dictionary<ProductId, string>
        {
            { ProductId.ComPilot2, LocalizationKeys.AccessoryConnectivity.ComPilot2Label },
            { ProductId.ComPilotAir2, LocalizationKeys.AccessoryConnectivity.ComPilotAir2Label },
        };

        /// <summary>
        /// Holds four states; for any other state the lookup throws KeyNotFoundException and
        /// UpdateLeftHiImage shows the disorder image instead.
        /// </summary>
        private static readonly Dictionary<HiConnectivityState, int> LeftHiImageResources = new Dictionary<HiConnectivityState, int>
        {
            { HiConnectivityState.Disorder, Resource.Drawable.left_hi_disorder_large },
            { HiConnectivityState.NotConnected, Resource.Drawable.left_hi_not_connected_large },
            { HiConnectivityState.StandBy, Resource.Drawable.left_hi_standby_large },
            { HiConnectivityState.StreamingInProgress, Resource.Drawable.left_hi_streaming_large },
        };

        private static readonly Dictionary<HiConnectivityState, int> RightHiImageResources = new Dictionary<HiConnectivityState, int>
        {
            { HiConnectivityState.Disorder, Resource.Drawable.right_hi_disorder_large },
            { HiConnectivityState.NotConnected, Resource.Drawable.right_hi_not_connected_large },
            { HiConnectivityState.StandBy, Resource.Drawable.right_hi_standby_large },
            { HiConnectivityState.StreamingInProgress, Resource.Drawable.right_hi_streaming_large },
        };

        /// <summary>
        /// Initial Hi images, check button states and battery text are set here; the accessory
        /// image, its label and the Hi names are set later by TranslateLabels in OnStart.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.AccessoryConnectivityView, container, false);
            _checkLeftButton = view.FindViewById<Button>(Resource.Id.checkLeftButton);
            _checkRightButton = view.FindViewById<Button>(Resource.Id.checkRightButton);
            _accessoryImageView = view.FindViewById<ImageView>(Resource.Id.accessoryImageView);
            _accessoryLabel = view.FindViewById<TextView>(Resource.Id.accessoryLabel);
            _leftHiImageView = view.FindViewById<ImageView>(Resource.Id.leftHiImageView);
            _leftHiLabel = view.FindViewById<TextView>(Resource.Id.leftHiLabel);
            _rightHiImageView = view.FindViewById<ImageView>(Resource.Id.rightHiImageView);
            _rightHiLabel = view.FindViewById<TextView>(Resource.Id.rightHiLabel);
            _hiImageSpacerView = view.FindViewById<View>(Resource.Id.HiImageSpacerView);
            _leftHiGroup = view.FindViewById<ViewGroup>(Resource.Id.LeftHiGroup);
            _rightHiGroup = view.FindViewById<ViewGroup>(Resource.Id.RightHiGroup);
            _batteryStatusTextView = view.FindViewById<TextView>(Resource.Id.BatteryStatusTextView);
            UpdateLeftHiImage();
            UpdateRightHiImage();
            UpdateCheckLeftButton();
            UpdateCheckRightButton();
            UpdateBatteryStatusImage();

            return view;
        }

        /// <summary>
        /// Handlers are attached before the view model is started, and labels are translated
        /// afterwards.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            AttachEvents();
            _viewModel.Start();
            TranslateLabels();
        }

        /// <summary>
        /// Stops the view model before detaching, the reverse of OnStart.
        /// </summary>
        public override void OnStop()
        {
            _viewModel.Stop();
            DetachEvents();
            base.OnStop();
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Product and connectability both affect the accessory image and the battery text, so
            // either change refreshes both; unknown property names fall to the empty default case.
            this.RunOnUIThreadIfAttached(() =>
            {
                switch (e.PropertyName)
                {
                    case "ProductId":
                    case "AccessoryConnectability":
                        UpdateAccessoryImageAndLabel();
                        UpdateBatteryStatusImage();
                        break;
                    case "IsLeftHiCrosInstrument":
                    case "IsRightHiCrosInstrument":
                        UpdateHiNames();
                        break;
                    case "LeftHiConnectivity":
                        UpdateLeftHiImage();
                        break;
                    case "RightHiConnectivity":
                        UpdateRightHiImage();
                        break;
                    default:
                        break;
                }
            });
        }

        private void OnCheckRightHiCommandCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateCheckRightButton);
        }

        private void OnCheckLeftHiCommandCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateCheckLeftButton);
        }

        private void OnCheckLeftClick(object sender, EventArgs e)
        {
            // Both check commands are executed and queried with a null parameter.
            _viewModel.CheckLeftHiCommand.Execute(null);
        }

        private void OnCheckRightClick(object sender, EventArgs e)
        {
            _viewModel.CheckRightHiCommand.Execute(null);
        }

        private void OnStreamerStatusSettingsUpdated(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateBatteryStatusImage);
        }

        private void UpdateCheckLeftButton()
        {
            _checkLeftButton.Enabled = _viewModel.CheckLeftHiCommand.CanExecute(null);
        }

        private void UpdateCheckRightButton()
        {
            _checkRightButton.Enabled = _viewModel.CheckRightHiCommand.CanExecute(null);
        }

        private void UpdateAccessoryImageAndLabel()
        {
            // An id that fails IsProductIdValid shows a fixed no-connection drawable and clears
            // the label instead of indexing the tables.
            var productId = _viewModel.GetProductIdForDisplay();
            if (_viewModel.IsProductIdValid(productId))
            {
                _accessoryImageView.SetImageDrawable(Resources.GetDrawable(AccessoryImageResources[productId][_viewModel.AccessoryConnectability]));
                _accessoryLabel.Text = _viewModel.TranslationManager.Translate(AccessoryLabelStringResources[productId]);
            }
            else
            {
                _accessoryImageView.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.com_pilot_2_no_connection_medium));
                _accessoryLabel.Text = string.Empty;
            }
        }

        private void UpdateHiNames()
        {
            // A side flagged as a Cros instrument uses the shared Cros label key; otherwise it
            // uses its own side's label key.
            _leftHiLabel.Text = _viewModel.IsLeftHiCrosInstrument
                    ? _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConnectivity.CrosInstrumentLabel)
                    : _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConnectivity.LeftHiLabel);

            _rightHiLabel.Text = _viewModel.IsRightHiCrosInstrument
                ? _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConnectivity.CrosInstrumentLabel)
                : _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConnectivity.RightHiLabel);
        }

        private void UpdateLeftHiImage()
        {
            // A connectivity value missing from the table throws KeyNotFoundException, which is
            // caught to show the disorder image.
            try
            {
                _leftHiImageView.SetImageDrawable(Resources.GetDrawable(LeftHiImageResources[_viewModel.LeftHiConnectivity]));
            }
            catch (KeyNotFoundException)
            {
                _leftHiImageView.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.left_hi_disorder_large));
            }
        }

        private void UpdateRightHiImage()
        {
            try
            {
                _rightHiImageView.SetImageDrawable(Resources.GetDrawable(RightHiImageResources[_viewModel.RightHiConnectivity]));
            }
            catch (KeyNotFoundException)
            {
                _rightHiImageView.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.right_hi_disorder_large));
            }
        }

        private void AttachEvents()
        {
            _viewModel.PropertyChanged += OnViewModelPropertyChanged;
            _viewModel.CheckLeftHiCommand.CanExecuteChanged += OnCheckLeftHiCommandCanExecuteChanged;
            _viewModel.CheckRightHiCommand.CanExecuteChanged += OnCheckRightHiCommandCanExecuteChanged;
            _viewModel.StreamerStatusService.SettingsUpdated += OnStreamerStatusSettingsUpdated;
            // All three views share one layout handler, which tells them apart by sender.
            _leftHiGroup.LayoutChange += OnHiLayoutChange;
            _rightHiGroup.LayoutChange += OnHiLayoutChange;
            _accessoryImageView.LayoutChange += OnHiLayoutChange;
            _checkLeftButton.Click += OnCheckLeftClick;
            _checkRightButton.Click += OnCheckRightClick;
        }

        private void DetachEvents()
        {
            _viewModel.PropertyChanged -= OnViewModelPropertyChanged;
            _viewModel.CheckLeftHiCommand.CanExecuteChanged -= OnCheckLeftHiCommandCanExecuteChanged;
            _viewModel.CheckRightHiCommand.CanExecuteChanged -= OnCheckRightHiCommandCanExecuteChanged;
            _viewModel.StreamerStatusService.SettingsUpdated -= OnStreamerStatusSettingsUpdated;
            _leftHiGroup.LayoutChange -= OnHiLayoutChange;
            _rightHiGroup.LayoutChange -= OnHiLayoutChange;
            _accessoryImageView.LayoutChange -= OnHiLayoutChange;
            _checkLeftButton.Click -= OnCheckLeftClick;
            _checkRightButton.Click -= OnCheckRightClick;
        }

        /// <summary>
        /// Sizes the spacer so that the Hi images line up with the accessory image, recalculating
        /// only when one of the three tracked widths has changed.
        /// </summary>
        private void OnHiLayoutChange(object sender, View.LayoutChangeEventArgs e)
        {
            // The width is taken from the new layout bounds in pixels.
            var width = e.Right - e.Left;
            var shouldUpdateSpacerView = false;

            if (sender.Equals(_leftHiGroup))
            {
                shouldUpdateSpacerView = UpdateImageWidth(ref _leftHiWidth, width);
            }
            else if (sender.Equals(_rightHiGroup))
            {
                shouldUpdateSpacerView = UpdateImageWidth(ref _rightHiWidth, width);
            }
            else if (sender.Equals(_accessoryImageView))
            {
                shouldUpdateSpacerView = UpdateImageWidth(ref _accessoryWidth, width);
            }

            if (!shouldUpdateSpacerView)
            {
                return;
            }

            if (_leftHiWidth.HasValue && _rightHiWidth.HasValue && _accessoryWidth.HasValue)
            {
                // Half of each Hi group's width is subtracted, using integer division: accessory
                // 300, left 121 and right 100 give 300 - 60 - 50 = 190 pixels.
                var spacing = _accessoryWidth.Value - (_leftHiWidth.Value / 2) - (_rightHiWidth.Value / 2);
                // Zero or negative spacing leaves the spacer's current layout parameters
                // unchanged.
                if (spacing > 0)
                {
                    // The spacer gets a height of 1 pixel and LinearLayout parameters, which match
                    // a LinearLayout parent.
                    _hiImageSpacerView.LayoutParameters = new LinearLayout.LayoutParams(spacing, 1);
                }
            }
        }

        /// <summary>
        /// Stores the new width and returns true when none was stored or it differs; for example
        /// null then 200 stores 200 and returns true, and 200 then 200 returns false.
        /// </summary>
        private bool UpdateImageWidth(ref int? widthStorage, int newWidth)
        {
            if (!widthStorage.HasValue || widthStorage != newWidth || !widthStorage.HasValue)
            {
                widthStorage = newWidth;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The title is set through the hosting activity cast to ActivityBase, so this fragment
        /// must be hosted by an ActivityBase.
        /// </summary>
        private void TranslateLabels()
        {
            ((ActivityBase)Activity).SetActivityTitleTranslation(LocalizationKeys.AccessoryConnectivity.Title);
            _checkLeftButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConnectivity.CheckLeft);
            _checkRightButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConnectivity.CheckRight);
            UpdateAccessoryImageAndLabel();
            UpdateHiNames();
            Resource.Id.MobileLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConnectivity.MobileLabel);
        }

        private void UpdateBatteryStatusImage()
        {
            // Without battery status the text is made Invisible, which keeps its space in the
            // layout.
            if (_viewModel.StreamerStatusService.Settings.HasBatteryStatus)
            {
                SetBatteryImageAndColor();

                // The translated battery text is the format and the battery level its argument;
                // invariant culture keeps the number format independent of the device locale.
                _batteryStatusTextView.Text = string.Format(
                    CultureInfo.InvariantCulture,
                    _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConnection.BatteryLevel),
                    _viewModel.StreamerStatusService.Settings.BatteryLevel);
                _batteryStatusTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                _batteryStatusTextView.Visibility = ViewStates.Invisible;
            }
        }

        private void SetBatteryImageAndColor()
        {
            // The two charging states share the charging background and colour; every other
            // battery state takes the else branch.
            if (_viewModel.StreamerStatusService.Settings.BatteryState == BatteryState.Charging
                || _viewModel.StreamerStatusService.Settings.BatteryState == BatteryState.CriticalCharging)
            {
                var backgroundImage = Resources.GetDrawable(Resource.Drawable.battery_charging);
                _batteryStatusTextView.SetBackgroundSupport(backgroundImage);
                _batteryStatusTextView.SetTextColor(Resources.GetColor(Resource.Color.textColorLiPo));
            }
            else
            {
                var criticalBatteryDrawable = Resources.GetDrawable(Resource.Drawable.battery_critical);
                _batteryStatusTextView.SetBackgroundSupport(criticalBatteryDrawable);
                _batteryStatusTextView.SetTextColor(Resources.GetColor(Resource.Color.textColorCriticalBattery));
            }
        }
    }
}
