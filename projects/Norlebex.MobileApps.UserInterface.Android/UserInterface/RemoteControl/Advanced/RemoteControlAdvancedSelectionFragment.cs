/*
 * Drives the selection strip of the advanced remote control screen. It shows either a
 * left/right/both side picker or, for CROS systems, a volume/balance mode picker, and only one of
 * the two is visible at a time. View lookups are cached lazily and cleared whenever a new layout
 * is inflated. OnStart starts the view model, subscribes to the two pickers and to the view
 * model's settings, command and properties, then fills the view; OnStop stops the view model and
 * detaches the same handlers. Picking a mode asks the hosting RemoteControlMasterActivity to swap
 * in the matching fragment, while picking a side runs the view model's side command.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.RemoteControl.Configuration;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.Extensions;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.Advanced
{
    /// <summary>
    /// Must be hosted by RemoteControlMasterActivity: whenever the CROS picker is shown,
    /// SwitchFragmentToSelectedMode runs and throws under any other activity.
    /// </summary>
    public sealed class RemoteControlAdvancedSelectionFragment : Fragment
    {
        /// <summary>
        /// Cached references into the currently inflated layout, filled on first access by the
        /// properties below; they must be cleared whenever a new layout is inflated or they would
        /// point at controls of an earlier view.
        /// </summary>
        private SideSelectionControl _sideSelectionControl;
        private SideSelectionButton _sideSelectionLeftButton;
        private SideSelectionButton _sideSelectionRightButton;
        private SideSelectionButton _sideSelectionBothButton;
        private RemoteControlAdvancedModeSelectionControl _crosSystemSelectionControl;
        private RemoteControlAdvancedModeSelectionButton _crosSystemSelectionVolumeButton;
        private RemoteControlAdvancedModeSelectionButton _crosSystemSelectionBalanceButton;
        /// <summary>
        /// Resolved from the container once per fragment instance, at construction; every handler
        /// and update method reads its settings and commands from it.
        /// </summary>
        private readonly RemoteControlAdvancedHostViewModel _viewModel = CompositionRoot.Container.Resolve<RemoteControlAdvancedHostViewModel>();
        /// <summary>
        /// Forced onto the CROS picker every time UpdateSelectionControls finds a CROS system, so
        /// that mode always starts on the volume fragment.
        /// </summary>
        private const RemoteControlAdvancedMode DefaultModeInCrosSystem = RemoteControlAdvancedMode.Volume;

        public SideSelectionControl SideSelectionControl
        {
            get
            {
                // Lazy lookup through the fragment's View, so it works only once OnCreateView has
                // returned a view; the result is reused until ResetCachedViews clears it, and the
                // other view properties follow the same pattern.
                return _sideSelectionControl ?? (_sideSelectionControl = View.FindViewById<SideSelectionControl>(Resource.Id.remoteControlAdvanced_sideSelectionControl_sideSelectionControl));
            }
        }

        public SideSelectionButton SideSelectionLeftButton
        {
            get
            {
                return _sideSelectionLeftButton ?? (_sideSelectionLeftButton = View.FindViewById<SideSelectionButton>(Resource.Id.remoteControlAdvanced_sideSelectionControl_leftButton_sideSelectionButton));
            }
        }

        public SideSelectionButton SideSelectionRightButton
        {
            get
            {
                return _sideSelectionRightButton ?? (_sideSelectionRightButton = View.FindViewById<SideSelectionButton>(Resource.Id.remoteControlAdvanced_sideSelectionControl_rightButton_sideSelectionButton));
            }
        }

        public SideSelectionButton SideSelectionBothButton
        {
            get
            {
                return _sideSelectionBothButton ?? (_sideSelectionBothButton = View.FindViewById<SideSelectionButton>(Resource.Id.remoteControlAdvanced_sideSelectionControl_bothButton_sideSelectionButton));
            }
        }

        public RemoteControlAdvancedModeSelectionControl CrosSystemSelectionControl
        {
            get
            {
                return _crosSystemSelectionControl ?? (_crosSystemSelectionControl = View.FindViewById<RemoteControlAdvancedModeSelectionControl>(Resource.Id.remoteControlAdvanced_isCrosSelectionControl_crosSystemSelectionControl));
            }
        }

        public RemoteControlAdvancedModeSelectionButton CrosSystemSelectionVolumeButton
        {
            get
            {
                return _crosSystemSelectionVolumeButton ?? (_crosSystemSelectionVolumeButton = View.FindViewById<RemoteControlAdvancedModeSelectionButton>(Resource.Id.remoteControlAdvanced_isCrosSelectionControl_volumeButton_crosSystemSelectionButton));
            }
        }

        public RemoteControlAdvancedModeSelectionButton CrosSystemSelectionBalanceButton
        {
            get
            {
                return _crosSystemSelectionBalanceButton ?? (_crosSystemSelectionBalanceButton = View.FindViewById<RemoteControlAdvancedModeSelectionButton>(Resource.Id.remoteControlAdvanced_isCrosSelectionControl_balanceButton_crosSystemSelectionButton));
            }
        }

        /// <summary>
        /// Drops every cached view so the next property access searches the freshly inflated
        /// layout.
        /// </summary>
        public void ResetCachedViews()
        {
            _sideSelectionControl = null;
            _sideSelectionLeftButton = null;
            _sideSelectionRightButton = null;
            _sideSelectionBothButton = null;
            _crosSystemSelectionControl = null;
            _crosSystemSelectionVolumeButton = null;
            _crosSystemSelectionBalanceButton = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Runs before inflating because a recreated fragment view replaces the controls the
            // fields may still reference.
            ResetCachedViews();

            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            return inflater.Inflate(Resource.Layout.AdvancedRemoteControlSelection, container, false);
        }

        public override void OnStart()
        {
            base.OnStart();

            // The view model is started first so that InitializeView reads its settings after
            // Start has run.
            _viewModel.Start();

            // Picker handlers are attached before InitializeView, so SelectedValue assignments
            // made during initialization reach the picker handlers if the controls raise
            // PropertyChanged for them.
            RegisterButtons();
            RegisterViewModelEvents();
            InitializeView();
        }

        public override void OnStop()
        {
            base.OnStop();

            // Mirrors OnStart: each handler attached there is detached here, so a stopped fragment
            // gets no picker or view model events.
            _viewModel.Stop();

            UnregisterButtons();
            UnregisterViewModelEvents();
        }

        private void OnSetSelectedSidesCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateSideSelectionIsEnabled);
        }

        private void OnActionSideSelectionSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the side settings re-evaluates both visibility and enabled
            // state, since validity and the available sides feed both.
            this.RunOnUIThreadIfAttached(() =>
            {
                UpdateSideSelectionControlVisibility();
                UpdateSideSelectionIsEnabled();
            });
        }

        private void OnSideSelectionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RunOnUIThreadIfAttached(() =>
            {
                // Only SelectedValue matters; other notifications from the picker are ignored.
                if (e.PropertyName == "SelectedValue")
                {
                    UpdateSelectedSide();
                }
            });
        }

        private void OnCrosSystemSelectionControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RunOnUIThreadIfAttached(() =>
            {
                if (e.PropertyName == "SelectedValue")
                {
                    // Each new mode selection swaps the hosted fragment through the parent
                    // activity.
                    SwitchFragmentToSelectedMode();
                }
            });
        }

        private void OnFittingSummarySettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RunOnUIThreadIfAttached(() =>
            {
                // A change of IsCrosSystem rebuilds the whole strip, switching between the mode
                // picker and the side picker.
                if (e.PropertyName == "IsCrosSystem")
                {
                    UpdateSelectionControls();
                }
            });
        }

        private void OnActiveProgramSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RunOnUIThreadIfAttached(() =>
            {
                if (e.PropertyName == "ActiveProgramName")
                {
                    UpdateActiveProgramName();
                }
            });
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RunOnUIThreadIfAttached(() =>
            {
                // PropertyName matches at most one of these checks, so a notification updates at
                // most one control, and other names are ignored.
                if (e.PropertyName == "IsCrosSelectionEnabled")
                {
                    UpdateIsCrosButtonEnabled();
                }

                if (e.PropertyName == "IsCrosSegmentedControlEnabled")
                {
                    UpdateIsCrosSelectionControlEnabled();
                }
            });
        }

        private void InitializeView()
        {
            UpdateSelectionControls();
            TranslateLabels();
            UpdateActiveProgramName();
        }

        private void UpdateSelectionControls()
        {
            // For a CROS system the side picker is Gone and takes no space. The mode picker is
            // reset to DefaultModeInCrosSystem, and the matching fragment is requested directly
            // rather than relying on a PropertyChanged from that assignment.
            if (_viewModel.FittingSummarySettings.IsCrosSystem)
            {
                CrosSystemSelectionControl.Visibility = ViewStates.Visible;
                SideSelectionControl.Visibility = ViewStates.Gone;
                CrosSystemSelectionControl.SelectedValue = DefaultModeInCrosSystem;
                SwitchFragmentToSelectedMode();
                UpdateIsCrosSelectionControlEnabled();
            }
            else
            {
                // Without CROS the mode picker is Gone, and the side picker's visibility,
                // selection and enabled state come from ActionSideSelectionSettings in that order.
                CrosSystemSelectionControl.Visibility = ViewStates.Gone;
                UpdateSideSelectionControlVisibility();
                SetInitialSelectedSide();
                UpdateSideSelectionIsEnabled();
            }
        }

        private void SetInitialSelectedSide()
        {
            // Invalid settings leave the picker's current selection untouched.
            if (_viewModel.ActionSideSelectionSettings.IsValid)
            {
                // The stored sides go through ToActionSide; UpdateSideSelectionIsEnabled disables
                // the picker when the same conversion yields null.
                SideSelectionControl.SelectedValue = _viewModel.ActionSideSelectionSettings.SelectedSides.ToActionSide();
            }
        }

        private void UpdateSelectedSide()
        {
            // A null selection sends nothing; otherwise the chosen side goes to the view model's
            // command and the enabled state is recomputed right after it runs.
            if (SideSelectionControl.SelectedValue != null)
            {
                _viewModel.SetSelectedSidesCommand.Execute(SideSelectionControl.SelectedValue.Value);
                UpdateSideSelectionIsEnabled();
            }
        }

        private void UpdateSideSelectionControlVisibility()
        {
            // Invisible rather than Gone keeps the picker's layout space. Example: with valid
            // settings whose AvailableActionSides hold only Left and Right, Both is missing and
            // the picker is hidden.
            if (!_viewModel.ActionSideSelectionSettings.IsValid || !(_viewModel.ActionSideSelectionSettings.AvailableActionSides.Contains(ActionSide.Both)))
            {
                SideSelectionControl.Visibility = ViewStates.Invisible;
            }
            else
            {
                SideSelectionControl.Visibility = ViewStates.Visible;
            }
        }

        private void UpdateSideSelectionIsEnabled()
        {
            if (!_viewModel.ActionSideSelectionSettings.IsValid)
            {
                SideSelectionControl.Enabled = false;
            }
            else
            {
                // Enabled only when the stored sides convert to one ActionSide and the command
                // accepts it. Example: a null conversion disables the picker without asking the
                // command at all.
                ActionSide? selectedActionSide = _viewModel.ActionSideSelectionSettings.SelectedSides.ToActionSide();
                SideSelectionControl.Enabled = selectedActionSide != null && _viewModel.SetSelectedSidesCommand.CanExecute(selectedActionSide.Value);
            }
        }

        private void UpdateIsCrosSelectionControlEnabled()
        {
            CrosSystemSelectionControl.Enabled = _viewModel.IsCrosSegmentedControlEnabled;
        }

        private void UpdateIsCrosButtonEnabled()
        {
            // Acts only while Volume is selected; with Balance selected the balance button keeps
            // whatever enabled state it had.
            if (CrosSystemSelectionControl.SelectedValue == RemoteControlAdvancedMode.Volume)
            {
                CrosSystemSelectionBalanceButton.Enabled = _viewModel.IsCrosSelectionEnabled;

                if (!CrosSystemSelectionBalanceButton.Enabled)
                {
                    CrosSystemSelectionControl.SelectedValue = RemoteControlAdvancedMode.Volume;
                }
            }
        }

        private void SwitchFragmentToSelectedMode()
        {
            // The cast yields null under any other host activity, which becomes an
            // InvalidOperationException.
            var parentActivity = Activity as RemoteControlMasterActivity;

            if (parentActivity == null)
            {
                throw new InvalidOperationException("This fragment must be used as a child of the RemoteControlMasterActivity");
            }

            // Volume maps to the advanced fragment and Balance to the CROS fragment; any other
            // value reaches the default branch and throws.
            switch (CrosSystemSelectionControl.SelectedValue)
            {
                case RemoteControlAdvancedMode.Volume:
                    parentActivity.SwitchToAdvancedFragment();
                    break;
                case RemoteControlAdvancedMode.Balance:
                    parentActivity.SwitchToCrosFragment();
                    break;
                default:
                    // The message is formatted with the invariant culture and names the enum type
                    // and the rejected value.
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unsupported {0}: {1}", typeof(RemoteControlAdvancedMode).Name, CrosSystemSelectionControl.SelectedValue));
            }
        }

        private void TranslateLabels()
        {
            // Side buttons get the full ActionSide enum translations, while the two mode buttons
            // use fixed localization keys.
            SideSelectionLeftButton.Text = _viewModel.TranslationManager.TranslateEnum(ActionSide.Left, EnumTranslationType.Full);
            SideSelectionRightButton.Text = _viewModel.TranslationManager.TranslateEnum(ActionSide.Right, EnumTranslationType.Full);
            SideSelectionBothButton.Text = _viewModel.TranslationManager.TranslateEnum(ActionSide.Both, EnumTranslationType.Full);
            CrosSystemSelectionVolumeButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.RemoteControlAdvanced.Volume);
            CrosSystemSelectionBalanceButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.RemoteControlAdvanced.Balance);
        }

        private void UpdateActiveProgramName()
        {
            // Reads Activity directly, so it needs the fragment to be attached when called.
            Activity.ActionBar.Title = _viewModel.ActiveProgramSettings.ActiveProgramName;
        }

        private void RegisterButtons()
        {
            SideSelectionControl.PropertyChanged += OnSideSelectionPropertyChanged;
            CrosSystemSelectionControl.PropertyChanged += OnCrosSystemSelectionControlPropertyChanged;
        }

        private void UnregisterButtons()
        {
            SideSelectionControl.PropertyChanged -= OnSideSelectionPropertyChanged;
            CrosSystemSelectionControl.PropertyChanged -= OnCrosSystemSelectionControlPropertyChanged;
        }

        private void RegisterViewModelEvents()
        {
            // Five subscriptions: three settings objects, the side command's CanExecuteChanged and
            // the view model itself; UnregisterViewModelEvents removes the same five.
            _viewModel.ActionSideSelectionSettings.PropertyChanged += OnActionSideSelectionSettingsPropertyChanged;
            _viewModel.SetSelectedSidesCommand.CanExecuteChanged += OnSetSelectedSidesCanExecuteChanged;
            _viewModel.FittingSummarySettings.PropertyChanged += OnFittingSummarySettingsPropertyChanged;
            _viewModel.ActiveProgramSettings.PropertyChanged += OnActiveProgramSettingsPropertyChanged;
            _viewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        private void UnregisterViewModelEvents()
        {
            _viewModel.ActionSideSelectionSettings.PropertyChanged -= OnActionSideSelectionSettingsPropertyChanged;
            _viewModel.SetSelectedSidesCommand.CanExecuteChanged -= OnSetSelectedSidesCanExecuteChanged;
            _viewModel.FittingSummarySettings.PropertyChanged -= OnFittingSummarySettingsPropertyChanged;
            _viewModel.ActiveProgramSettings.PropertyChanged -= OnActiveProgramSettingsPropertyChanged;
            _viewModel.PropertyChanged -= OnViewModelPropertyChanged;
        }
    }
}
