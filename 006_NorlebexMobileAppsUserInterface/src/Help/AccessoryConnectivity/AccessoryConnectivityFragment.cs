/*
 * Shows the connection state of a streamer accessory and of a left and a right Hi, and lets the
 * user start a check for each side. The view model is resolved from the container. In OnStart the
 * fragment subscribes to the view model, its two check commands and the streamer status service,
 * fills every view once, and then starts the view model. Later notifications are moved onto the UI
 * thread and mapped to drawables through static lookup tables. OnStop reverses this order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.ViewModels.Settings.AccessoryConnectivity;
using AccessoryConnectivityViewModel = Norlebex.MobileApps.UserInterface.ViewModels.Settings.AccessoryConnectivity.AccessoryConnectivityViewModel;

namespace Norlebex.MobileApps.UserInterface.Help.AccessoryConnectivity
{
    public sealed class AccessoryConnectivityFragment : FragmentBase
    {
        /// <summary>
        /// Resolved from the container when the fragment object is constructed, so it exists before
        /// any view does.
        /// </summary>
        private readonly AccessoryConnectivityViewModel _viewModel = CompositionRoot.Container.Resolve<AccessoryConnectivityViewModel>();

        /// <summary>
        /// Lookup by product, then by connectability state. UpdateAccessoryImage indexes both
        /// levels directly once IsProductIdValid accepts an id. Any accepted product therefore
        /// needs an entry here that covers all three states, or the indexer throws
        /// KeyNotFoundException. For example, DirectV2 in state Out gives DirectV_Out.
        /// </summary>
        private static readonly Dictionary<ProductId, Dictionary<StreamerConnectabilityState, int>> AccessoryImageResources
            = new Dictionary<ProductId, Dictionary<StreamerConnectabilityState, int>>
            {
                {
                    ProductId.DuoV,
                    new Dictionary<StreamerConnectabilityState, int>
                    {
                        { StreamerConnectabilityState.Connected, Resource.Drawable.DUoV_Connected },
                        { StreamerConnectabilityState.NotConnected, Resource.Drawable.DUoV_NotConnected },
                        { StreamerConnectabilityState.Out, Resource.Drawable.DUoV_Out }
                    }
                },
                {
                    ProductId.DirectV2,
                    new Dictionary<StreamerConnectabilityState, int>
                    {
                        { StreamerConnectabilityState.Connected, Resource.Drawable.DirectV_Connected },
                        { StreamerConnectabilityState.NotConnected, Resource.Drawable.DirectV_NotConnected },
                        { StreamerConnectabilityState.Out, Resource.Drawable.DirectV_Out }
                    }
                }
            };

        /// <summary>
        /// State-to-drawable table for the left side. UpdateLeftHiImage shows Left_NotConnected for
        /// any state that has no key here.
        /// </summary>
        private static readonly Dictionary<HiConnectivityState, int> LeftHiImageResources
            = new Dictionary<HiConnectivityState, int>
            {
                { HiConnectivityState.Successful, Resource.Drawable.Left_Successful },
                { HiConnectivityState.Failure, Resource.Drawable.Left_Failure },
                { HiConnectivityState.NotChecked, Resource.Drawable.Left_NotChecked },
                { HiConnectivityState.Progress, Resource.Drawable.Left_Progress }
            };

        /// <summary>
        /// Mirror of the left table for the right side. A state with no key falls back to
        /// Right_NotConnected in UpdateRightHiImage.
        /// </summary>
        private static readonly Dictionary<HiConnectivityState, int> RightHiImageResources
            = new Dictionary<HiConnectivityState, int>
            {
                { HiConnectivityState.Successful, Resource.Drawable.Right_Successful },
                { HiConnectivityState.Failure, Resource.Drawable.Right_Failure },
                { HiConnectivityState.NotChecked, Resource.Drawable.Right_NotChecked },
                { HiConnectivityState.Progress, Resource.Drawable.Right_Progress }
            };

        /// <summary>
        /// Each view property looks up its control on first access and caches it. It needs View, so
        /// it can only be used after OnCreateView has returned a view.
        /// </summary>
        private Button _checkLeftButton;
        public Button CheckLeftButton => _checkLeftButton ?? (_checkLeftButton = View.FindViewById<Button>(Resource.Id.AccessoryConnectivityFragment_CheckLeft));

        private Button _checkRightButton;
        public Button CheckRightButton => _checkRightButton ?? (_checkRightButton = View.FindViewById<Button>(Resource.Id.AccessoryConnectivityFragment_CheckRight));

        private ImageView _rightHiImageView;
        public ImageView RightHiImageView => _rightHiImageView ?? (_rightHiImageView = View.FindViewById<ImageView>(Resource.Id.AccessoryConnectivityFragment_RightHiImage));

        private TextView _rightHiTextView;
        public TextView RightHiTextView => _rightHiTextView ?? (_rightHiTextView = View.FindViewById<TextView>(Resource.Id.AccessoryConnectivityFragment_RightHiText));

        private ImageView _leftHiImageView;
        public ImageView LeftHiImageView => _leftHiImageView ?? (_leftHiImageView = View.FindViewById<ImageView>(Resource.Id.AccessoryConnectivityFragment_LeftHiImage));

        private TextView _leftHiTextView;
        public TextView LeftHiTextView => _leftHiTextView ?? (_leftHiTextView = View.FindViewById<TextView>(Resource.Id.AccessoryConnectivityFragment_LeftHiText));

        private ImageView _accessoryImageView;
        public ImageView AccessoryImageView => _accessoryImageView ?? (_accessoryImageView = View.FindViewById<ImageView>(Resource.Id.AccessoryConnectivityFragment_AccessoryImage));

        private TextView _accessoryTextView;
        public TextView AccessoryTextView => _accessoryTextView ?? (_accessoryTextView = View.FindViewById<TextView>(Resource.Id.AccessoryConnectivityFragment_AccessoryText));

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment framework adds the returned view to the
            // container itself.
            return inflater.Inflate(Resource.Layout.AccessoryConnectivityFragment, container, false);
        }

        public override void OnStart()
        {
            // Handlers are attached before the view model starts, so any change the view model
            // raises while starting is already received. UpdateView fills the controls with the
            // current state before that happens.
            AttachEvents();
            UpdateView();
            _viewModel.Start();

            base.OnStart();
        }

        public override void OnStop()
        {
            // Stopping the view model first means it raises no further notifications once the
            // handlers are detached.
            _viewModel.Stop();
            DetachEvents();

            base.OnStop();
        }

        #region Event handlers

        /// <summary>
        /// Notifications may arrive off the UI thread, so the work is posted through
        /// RunOnUIThreadIfAttached. Names are matched as string literals, and any property not
        /// listed here is ignored.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RunOnUIThreadIfAttached(() =>
            {
                switch (e.PropertyName)
                {
                    // Both the displayed name and the image depend on the product and the
                    // connectability, so a change to either one refreshes both.
                    case "ProductId":
                    case "AccessoryConnectability":
                        UpdateAccessoryName();
                        UpdateAccessoryImage();
                        break;

                    case "LeftHiConnectivity":
                        UpdateLeftHiImage();
                        break;

                    case "RightHiConnectivity":
                        UpdateRightHiImage();
                        break;
                }
            });
        }

        /// <summary>
        /// Enables or disables the right check button whenever the command's CanExecute result may
        /// have changed.
        /// </summary>
        private void OnCheckRightHiCommandCanExecuteChanged(object sender, System.EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateCheckRightButton);
        }

        private void OnCheckLeftHiCommandCanExecuteChanged(object sender, System.EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateCheckLeftButton);
        }

        private void OnCheckLeftClick(object sender, System.EventArgs e)
        {
            // The command is executed with a null parameter, the same value passed to CanExecute
            // when the button state is set.
            _viewModel.CheckLeftHiCommand.Execute(null);
        }

        private void OnCheckRightClick(object sender, System.EventArgs e)
        {
            _viewModel.CheckRightHiCommand.Execute(null);
        }

        /// <summary>
        /// Only the name text is refreshed here, because it includes the battery level taken from
        /// the streamer status.
        /// </summary>
        private void OnStreamerStatusSettingsUpdated(object sender, System.EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateAccessoryName);
        }

        #endregion

        #region Update view

        private void UpdateView()
        {
            // UpdateAccessoryName is not called directly because UpdateLabels calls it.
            UpdateAccessoryImage();
            UpdateLeftHiImage();
            UpdateRightHiImage();
            UpdateCheckLeftButton();
            UpdateCheckRightButton();
            UpdateLabels();
        }

        private void UpdateCheckLeftButton()
        {
            CheckLeftButton.Enabled = _viewModel.CheckLeftHiCommand.CanExecute(null);
        }

        private void UpdateCheckRightButton()
        {
            CheckRightButton.Enabled = _viewModel.CheckRightHiCommand.CanExecute(null);
        }

        private void UpdateAccessoryName()
        {
            // The view model builds the whole string. The battery-level localization key is passed
            // so it can format that part.
            AccessoryTextView.Text = _viewModel.GetStreamerNameAndBatteryLevelForDisplay(LocalizationKeys.AccessoryConnectivity.BatteryLevel);
        }

        private void UpdateAccessoryImage()
        {
            var productId = _viewModel.GetProductIdForDisplay();

            if (_viewModel.IsProductIdValid(productId))
            {
                // The product id comes from GetProductIdForDisplay, and the state comes from
                // AccessoryConnectability.
                AccessoryImageView.SetImageDrawable(Resources.GetDrawable(AccessoryImageResources[productId][_viewModel.AccessoryConnectability]));
            }
            else
            {
                // Any product id the view model rejects shows the Neutral drawable, whatever the
                // connectability.
                AccessoryImageView.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.Neutral));
            }
        }

        private void UpdateLeftHiImage()
        {
            try
            {
                // The catch makes any connectivity state missing from LeftHiImageResources show
                // the not-connected image.
                LeftHiImageView.SetImageDrawable(Resources.GetDrawable(LeftHiImageResources[_viewModel.LeftHiConnectivity]));
            }
            catch (KeyNotFoundException)
            {
                LeftHiImageView.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.Left_NotConnected));
            }
        }

        private void UpdateRightHiImage()
        {
            try
            {
                RightHiImageView.SetImageDrawable(Resources.GetDrawable(RightHiImageResources[_viewModel.RightHiConnectivity]));
            }
            catch (KeyNotFoundException)
            {
                RightHiImageView.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.Right_NotConnected));
            }
        }

        #endregion

        #region Attach / Detach events

        private void AttachEvents()
        {
            // Every subscription here must have a matching removal in DetachEvents. Reading
            // CheckLeftButton and CheckRightButton here also fills their cached fields, which
            // UpdateLabels later reads directly.
            _viewModel.PropertyChanged += OnViewModelPropertyChanged;
            _viewModel.CheckLeftHiCommand.CanExecuteChanged += OnCheckLeftHiCommandCanExecuteChanged;
            _viewModel.CheckRightHiCommand.CanExecuteChanged += OnCheckRightHiCommandCanExecuteChanged;
            _viewModel.StreamerStatusService.SettingsUpdated += OnStreamerStatusSettingsUpdated;
            CheckLeftButton.Click += OnCheckLeftClick;
            CheckRightButton.Click += OnCheckRightClick;
        }

        private void DetachEvents()
        {
            _viewModel.PropertyChanged -= OnViewModelPropertyChanged;
            _viewModel.CheckLeftHiCommand.CanExecuteChanged -= OnCheckLeftHiCommandCanExecuteChanged;
            _viewModel.CheckRightHiCommand.CanExecuteChanged -= OnCheckRightHiCommandCanExecuteChanged;
            _viewModel.StreamerStatusService.SettingsUpdated -= OnStreamerStatusSettingsUpdated;
            CheckLeftButton.Click -= OnCheckLeftClick;
            CheckRightButton.Click -= OnCheckRightClick;
        }

        #endregion

        #region Localization

        private void UpdateLabels()
        {
            // The action bar title, all fixed labels and the accessory name are translated on each
            // start.
            Activity.SetActionBarTitle(_viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConnectivity.Title));
            UpdateAccessoryName();
            LeftHiTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConnectivity.LeftHiLabel);
            RightHiTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConnectivity.RightHiLabel);
            // This writes to the backing fields, not the properties, so it relies on AttachEvents
            // having already filled them.
            _checkLeftButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConnectivity.CheckLeft);
            _checkRightButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.AccessoryConnectivity.CheckRight);
            Resource.Id.AccessoryConnectivityFragment_MobileText.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConnectivity.MobileLabel);
        }

        #endregion
    }
}
