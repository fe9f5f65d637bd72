/*
 * Shows and edits the CROS balance through a slider bound to CrosBalanceSettings, plus buttons
 * that shift the balance left or right and toggle muting on each side. User actions go straight to
 * view model commands. Each control's Enabled state follows its command's CanExecute and is
 * refreshed when that command raises CanExecuteChanged and after every slider move. OnStart starts
 * the shared view model, fills the view and only then attaches the control and view model
 * handlers; OnStop stops the view model and detaches them. View lookups are cached lazily and
 * cleared on each new inflation.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Controls;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.UserInterface.Extensions;
using System;
using System.ComponentModel;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.Advanced
{
    public sealed class RemoteControlCrosFragment : RemoteControlAdvancedFragmentBase
    {
        /// <summary>
        /// Cached references into the current layout, filled on first property access and cleared
        /// by ResetCachedViews before each inflation.
        /// </summary>
        private SliderControl _crosBalanceSliderControl;
        private Button _shiftBalanceLeftButton;
        private Button _shiftBalanceRightButton;
        private ImageButton _muteLeftSideButton;
        private ImageButton _muteRightSideButton;
        private TextView _leftLabelTextView;
        private TextView _rightLabelTextView;
        /// <summary>
        /// Static, so it is resolved once for the type and shared by every instance of this
        /// fragment, including instances created when the fragment is recreated.
        /// </summary>
        private static readonly RemoteControlCrosViewModel ViewModel = CompositionRoot.Container.Resolve<RemoteControlCrosViewModel>();
        private const string CurrentValueKey = "CrosBalanceSlider.CurrentValue";

        public SliderControl CrosBalanceSliderControl
        {
            get 
            { 
                // Lazy lookup through View, valid only after OnCreateView has returned a view; the
                // other view properties follow the same pattern.
                return _crosBalanceSliderControl ?? (_crosBalanceSliderControl = View.FindViewById<SliderControl>(Resource.Id.remoteControlCros_crosBalanceSliderControl)); 
            }
        }

        public Button ShiftBalanceLeftButton
        {
            get 
            { 
                return _shiftBalanceLeftButton ?? (_shiftBalanceLeftButton = View.FindViewById<Button>(Resource.Id.remoteControlCros_shiftBalanceLeftButton_button)); 
            }
        }

        public Button ShiftBalanceRightButton
        {
            get 
            { 
                return _shiftBalanceRightButton ?? (_shiftBalanceRightButton = View.FindViewById<Button>(Resource.Id.remoteControlCros_shiftBalanceRightButton_button)); 
            }
        }

        public ImageButton MuteLeftSideButton
        {
            get
            { 
                return _muteLeftSideButton ?? (_muteLeftSideButton = View.FindViewById<ImageButton>(Resource.Id.remoteControlCros_muteLeftSide_imageButton)); 
            }
        }

        public ImageButton MuteRightSideButton
        {
            get 
            { 
                return _muteRightSideButton ?? (_muteRightSideButton = View.FindViewById<ImageButton>(Resource.Id.remoteControlCros_muteRightSide_imageButton)); 
            }
        }

        public TextView LeftLabelTextView
        {
            get
            { 
                return _leftLabelTextView ?? (_leftLabelTextView = View.FindViewById<TextView>(Resource.Id.remoteControlCros_balance_left)); 
            }
        }

        public TextView RightLabelTextView
        {
            get
            { 
                return _rightLabelTextView ?? (_rightLabelTextView = View.FindViewById<TextView>(Resource.Id.remoteControlCros_balance_right)); 
            }
        }

        /// <summary>
        /// Hands the static view model to the base class, so base and derived code work on the same
        /// instance.
        /// </summary>
        public RemoteControlCrosFragment() :
            base(ViewModel)
        {
        }

        public void ResetCachedViews()
        {
            _crosBalanceSliderControl = null;
            _shiftBalanceLeftButton = null;
            _shiftBalanceRightButton = null;
            _muteLeftSideButton = null;
            _muteRightSideButton = null;
            _leftLabelTextView = null;
            _rightLabelTextView = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Clears the cache before inflating the CROS layout so the properties never return
            // controls from an earlier view.
            ResetCachedViews();
            return inflater.Inflate(Resource.Layout.CrosRemoteControl, container, false);
        }

        public override void OnStart()
        {
            base.OnStart();

            // InitializeView runs before any handler is attached, so the slider's initial
            // CurrentValue assignment happens while OnSliderIndexChanged is not yet subscribed.
            ViewModel.Start();
            InitializeView();
            RegisterControlEvents();
            RegisterViewModelEvents();
        }

        public override void OnStop()
        {
            base.OnStop();

            // Detaches every control and view model handler that OnStart attached.
            ViewModel.Stop();
            UnregisterControlEvents();
            UnregisterViewModelEvents();
        }

        #region Event Handler

        private void OnShiftBalanceRightClicked(object sender, EventArgs eventArgs)
        {
            // The shift and mute commands take no parameter; null is passed here and to their
            // CanExecute calls.
            ViewModel.ShiftBalanceToRightSideCommand.Execute(null);
        }

        private void OnShiftBalanceLeftClicked(object sender, EventArgs eventArgs)
        {
            ViewModel.ShiftBalanceToLeftSideCommand.Execute(null);
        }

        private void OnMuteLeftSideButtonClicked(object sender, EventArgs e)
        {
            ViewModel.ToggleMuteLeftSideCommand.Execute(null);
        }

        private void OnMuteRightSideButtonClicked(object sender, EventArgs e)
        {
            ViewModel.ToggleMuteRightSideCommand.Execute(null);
        }

        private void OnSetBalanceCanExecuteChanged(object sender, EventArgs e)
        {
            // Each CanExecuteChanged refreshes only the control bound to that command.
            this.RunOnUIThreadIfAttached(UpdateBalanceSliderEnabledState);
        }

        private void OnShiftBalanceLeftCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateShiftLeftButtonEnabledState);
        }

        private void OnShiftBalanceRightCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateShiftRightButtonEnabledState);
        }

        private void OnMuteLeftCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateMuteLeftButtonEnabledState);
        }

        private void OnMuteRightCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateMuteRightButtonEnabledState);
        }

        private void OnCrosBalanceSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the balance settings reloads both range and value, because
            // the property name is not checked.
            this.RunOnUIThreadIfAttached(UpdateCrosBalanceSlider);
        }

        private void OnSliderIndexChanged(object sender, SliderControlEventArgs sliderControlEventArgs)
        {
            // The slider's value is sent as the new balance, and then all command-bound controls
            // are refreshed at once instead of waiting for CanExecuteChanged.
            ViewModel.SetBalanceCommand.Execute(sliderControlEventArgs.CurrentValue);
            UpdateEnabledStates();
        }

        #endregion

        #region Update View

        private void InitializeView()
        {
            CrosBalanceSliderControl.UseCurrentValueAsThumbText = true;
            UpdateCrosBalanceSlider();

            UpdateEnabledStates();
            TranslateLabels();
        }

        private void UpdateCrosBalanceSlider()
        {
            // Invalid settings leave the slider with whatever range and value it already has.
            if (!ViewModel.CrosBalanceSettings.IsValid)
            {
                return;
            }

            // The range is applied before the value, so the value is set against the new bounds;
            // all three settings are cast to float. Example: Minimum -10, Maximum 10 and Current 3
            // give a slider range of -10f to 10f with the thumb at 3f.
            CrosBalanceSliderControl.SetSliderMinMaxValues((float)ViewModel.CrosBalanceSettings.Minimum, (float)ViewModel.CrosBalanceSettings.Maximum);
            CrosBalanceSliderControl.CurrentValue = (float)ViewModel.CrosBalanceSettings.Current;
        }

        private void UpdateEnabledStates()
        {
            // Refreshes all five command-bound controls in one pass; used at initialization and
            // after each slider move.
            UpdateBalanceSliderEnabledState();
            UpdateShiftLeftButtonEnabledState();
            UpdateMuteLeftButtonEnabledState();
            UpdateShiftRightButtonEnabledState();
            UpdateMuteRightButtonEnabledState();
        }

        private void UpdateBalanceSliderEnabledState()
        {
            // CanExecute is asked with the stored current balance, not the slider's value; the
            // slider and both side labels share the result.
            var isSetBalanceEnabled = ViewModel.SetBalanceCommand.CanExecute(ViewModel.CrosBalanceSettings.Current);
            CrosBalanceSliderControl.Enabled = isSetBalanceEnabled;
            LeftLabelTextView.Enabled = isSetBalanceEnabled;
            RightLabelTextView.Enabled = isSetBalanceEnabled;
        }

        private void UpdateShiftLeftButtonEnabledState()
        {
            ShiftBalanceLeftButton.Enabled = ViewModel.ShiftBalanceToLeftSideCommand.CanExecute(null);
        }

        private void UpdateShiftRightButtonEnabledState()
        {
            ShiftBalanceRightButton.Enabled = ViewModel.ShiftBalanceToRightSideCommand.CanExecute(null);
        }

        private void UpdateMuteLeftButtonEnabledState()
        {
            MuteLeftSideButton.Enabled = ViewModel.ToggleMuteLeftSideCommand.CanExecute(null);
        }

        private void UpdateMuteRightButtonEnabledState()
        {
            MuteRightSideButton.Enabled = ViewModel.ToggleMuteRightSideCommand.CanExecute(null);
        }

        #endregion

        private void RegisterControlEvents()
        {
            // Five control handlers; UnregisterControlEvents removes the same five.
            ShiftBalanceLeftButton.Click += OnShiftBalanceLeftClicked;
            ShiftBalanceRightButton.Click += OnShiftBalanceRightClicked;
            MuteLeftSideButton.Click += OnMuteLeftSideButtonClicked;
            MuteRightSideButton.Click += OnMuteRightSideButtonClicked;
            CrosBalanceSliderControl.SliderIndexChanged += OnSliderIndexChanged;
        }

        private void RegisterViewModelEvents()
        {
            // Five command subscriptions plus the balance settings; UnregisterViewModelEvents
            // removes the same six.
            ViewModel.SetBalanceCommand.CanExecuteChanged += OnSetBalanceCanExecuteChanged;
            ViewModel.ShiftBalanceToLeftSideCommand.CanExecuteChanged += OnShiftBalanceLeftCanExecuteChanged;
            ViewModel.ShiftBalanceToRightSideCommand.CanExecuteChanged += OnShiftBalanceRightCanExecuteChanged;
            ViewModel.ToggleMuteLeftSideCommand.CanExecuteChanged += OnMuteLeftCanExecuteChanged;
            ViewModel.ToggleMuteRightSideCommand.CanExecuteChanged += OnMuteRightCanExecuteChanged;
            ViewModel.CrosBalanceSettings.PropertyChanged += OnCrosBalanceSettingsPropertyChanged;
        }

        private void UnregisterControlEvents()
        {
            ShiftBalanceLeftButton.Click -= OnShiftBalanceLeftClicked;
            ShiftBalanceRightButton.Click -= OnShiftBalanceRightClicked;
            MuteLeftSideButton.Click -= OnMuteLeftSideButtonClicked;
            MuteRightSideButton.Click -= OnMuteRightSideButtonClicked;
            CrosBalanceSliderControl.SliderIndexChanged -= OnSliderIndexChanged;
        }

        private void UnregisterViewModelEvents()
        {
            ViewModel.SetBalanceCommand.CanExecuteChanged -= OnSetBalanceCanExecuteChanged;
            ViewModel.ShiftBalanceToLeftSideCommand.CanExecuteChanged -= OnShiftBalanceLeftCanExecuteChanged;
            ViewModel.ShiftBalanceToRightSideCommand.CanExecuteChanged -= OnShiftBalanceRightCanExecuteChanged;
            ViewModel.ToggleMuteLeftSideCommand.CanExecuteChanged -= OnMuteLeftCanExecuteChanged;
            ViewModel.ToggleMuteRightSideCommand.CanExecuteChanged -= OnMuteRightCanExecuteChanged;
            ViewModel.CrosBalanceSettings.PropertyChanged -= OnCrosBalanceSettingsPropertyChanged;
        }

        private void TranslateLabels()
        {
            // The shift buttons and the slider's side labels reuse the same full Left and Right
            // translations; the mute buttons are image buttons and get no text here.
            ShiftBalanceLeftButton.Text = ViewModel.TranslationManager.TranslateEnum(ActionSide.Left, EnumTranslationType.Full);
            ShiftBalanceRightButton.Text = ViewModel.TranslationManager.TranslateEnum(ActionSide.Right, EnumTranslationType.Full);
            LeftLabelTextView.Text = ViewModel.TranslationManager.TranslateEnum(ActionSide.Left, EnumTranslationType.Full);
            RightLabelTextView.Text = ViewModel.TranslationManager.TranslateEnum(ActionSide.Right, EnumTranslationType.Full);
        }
    }
}
