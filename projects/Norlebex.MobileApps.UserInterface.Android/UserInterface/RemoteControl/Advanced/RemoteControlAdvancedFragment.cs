/*
 * Binds a remote-control screen to a view model. The screen has home, mute, program-toggle and
 * volume buttons plus left and right volume range controls. The view model is resolved once into a
 * static field, so every instance of this fragment shares it. Views are looked up lazily and
 * cached until OnCreateView inflates a new layout. OnStart starts the view model, wires button
 * clicks and view-model events, then copies the current state into the views. OnStop stops the
 * view model and removes every handler it added. Handlers for view-model events apply their
 * changes through RunOnUIThreadIfAttached.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.Extensions;


namespace Norlebex.MobileApps.UserInterface.RemoteControl.Advanced
{
    public sealed class RemoteControlAdvancedFragment : RemoteControlAdvancedFragmentBase
    {
        //
        // Member variables
        //

        private static readonly RemoteControlAdvancedViewModel ViewModel = Composition.CompositionRoot.Container.Resolve<RemoteControlAdvancedViewModel>();

        /// <summary>
        /// Cached view references. Each stays null until its property is first read and is cleared
        /// again by ResetCachedViews.
        /// </summary>
        private ImageButton _homeButton;
        private ImageButton _muteButton;
        private ImageButton _programToggleButton;
        private ImageButton _volumeDownButton;
        private ImageButton _volumeUpButton;
        private RangeControl _leftVolumeRangeControl;
        private RangeControl _rightVolumeRangeControl;


        //
        // Constructor
        //

        public RemoteControlAdvancedFragment()
            : base(ViewModel)
        {
        }


        //
        // Public properties
        //

        public ImageButton HomeButton
        {
            // Looks the view up once and then reuses it. This needs View to be set, so it only
            // works after OnCreateView has returned. If the id is not found the field stays null
            // and the lookup is retried on the next read.
            get { return _homeButton ?? (_homeButton = View.FindViewById<ImageButton>(Resource.Id.RemoteControlAdvancedHomeButton)); }
        }

        public ImageButton MuteButton
        {
            get { return _muteButton ?? (_muteButton = View.FindViewById<ImageButton>(Resource.Id.RemoteControlAdvancedMuteButton)); }
        }

        public ImageButton ProgramToggleButton
        {
            get { return _programToggleButton ?? (_programToggleButton = View.FindViewById<ImageButton>(Resource.Id.RemoteControlAdvancedProgramToggleButton)); }
        }

        public ImageButton VolumeDownButton
        {
            get { return _volumeDownButton ?? (_volumeDownButton = View.FindViewById<ImageButton>(Resource.Id.RemoteControlAdvancedVolumeDownButton)); }
        }

        public ImageButton VolumeUpButton
        {
            get { return _volumeUpButton ?? (_volumeUpButton = View.FindViewById<ImageButton>(Resource.Id.RemoteControlAdvancedVolumeUpButton)); }
        }

        public RangeControl LeftVolumeRangeControl
        {
            get { return _leftVolumeRangeControl ?? (_leftVolumeRangeControl = View.FindViewById<RangeControl>(Resource.Id.RemoteControlAdvancedLeftVolumeRangeControl)); }
        }

        public RangeControl RightVolumeRangeControl
        {
            get { return _rightVolumeRangeControl ?? (_rightVolumeRangeControl = View.FindViewById<RangeControl>(Resource.Id.RemoteControlAdvancedRightVolumeRangeControl)); }
        }

        /// <summary>
        /// Without this, the properties would keep returning views from a previous, discarded
        /// layout after the fragment inflates a new one.
        /// </summary>
        public void ResetCachedViews()
        {
            _homeButton = null;
            _muteButton = null;
            _programToggleButton = null;
            _volumeDownButton = null;
            _volumeUpButton = null;
            _leftVolumeRangeControl = null;
            _rightVolumeRangeControl = null;
        }

        //
        // Public methods
        //

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The cache is cleared before inflating, so the first property read after this goes to
            // the fresh layout.
            ResetCachedViews();
            SetHasOptionsMenu(true);

            return inflater.Inflate(Resource.Layout.RemoteControlAdvancedView, container, false);
        }

        public override void OnStart()
        {
            base.OnStart();

            // The view model is started and events are wired before InitializeView. InitializeView
            // reads the state as it stands at that point, and the handlers catch every change made
            // afterwards.
            ViewModel.Start();

            RegisterButtons();
            RegisterViewModelEvents();
            InitializeView();
        }

        public override void OnStop()
        {
            base.OnStop();

            // Unsubscribing matters here because the static view model outlives this fragment. Any
            // handler left attached would keep the stopped fragment reachable and make it react to
            // events.
            ViewModel.Stop();

            UnregisterButtons();
            UnregisterViewModelEvents();
        }

        //
        // Private methods
        //

        private void OnHomeButtonClick(object sender, EventArgs e)
        {
            // Every command on this screen is executed and queried with a null parameter.
            ViewModel.SelectHomeProgramCommand.Execute(null);
        }

        private void OnMuteButtonClick(object sender, EventArgs e)
        {
            ViewModel.ToggleMuteMicrophoneCommand.Execute(null);
        }

        private void OnVolumeUpButtonClick(object sender, EventArgs e)
        {
            ViewModel.VolumeUpCommand.Execute(null);
        }

        private void OnVolumeDownButtonClick(object sender, EventArgs e)
        {
            ViewModel.VolumeDownCommand.Execute(null);
        }

        private void OnProgramToggleButtonClick(object sender, EventArgs e)
        {
            ViewModel.ToggleProgramCommand.Execute(null);
        }

        /// <summary>
        /// Asks the command again whether it can run and applies the answer to the button's Enabled
        /// state. The update goes through RunOnUIThreadIfAttached because it changes a view. The
        /// remaining CanExecuteChanged handlers follow the same pattern.
        /// </summary>
        private void OnToggleProgramCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(() => ProgramToggleButton.Enabled = ViewModel.ToggleProgramCommand.CanExecute(null));
        }

        private void OnToggleMuteMicrophoneCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(() => MuteButton.Enabled = ViewModel.ToggleMuteMicrophoneCommand.CanExecute(null));
        }

        private void OnSelectHomeProgramCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(() => HomeButton.Enabled = ViewModel.SelectHomeProgramCommand.CanExecute(null));
        }

        private void OnVolumeUpCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(() => VolumeUpButton.Enabled = ViewModel.VolumeUpCommand.CanExecute(null));
        }

        private void OnVolumeDownCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(() => VolumeDownButton.Enabled = ViewModel.VolumeDownCommand.CanExecute(null));
        }

        /// <summary>
        /// A change on either side's volume setting refreshes both range controls and their
        /// visibility, not only the side that raised the event.
        /// </summary>
        private void OnAbsoluteVolumeSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RunOnUIThreadIfAttached(() => UpdateVolumeRangeControlValues());
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are compared as string literals, so they must match exactly the names
            // the view model raises. If a property is renamed there, these updates stop without
            // any error.
            if (e.PropertyName == "AvailableSidesForVolume")
            {
                this.RunOnUIThreadIfAttached(() => UpdateVolumeRangeControlVisibility());
            }

            // A change to either enabled flag reapplies both controls' Enabled state.
            if (e.PropertyName == "IsLeftVolumeRangeEnabled" || e.PropertyName == "IsRightVolumeRangeEnabled")
            {
                this.RunOnUIThreadIfAttached(() => UpdateVolumeRangeControlEnabledState());
            }
        }

        /// <summary>
        /// The handlers only fire on later changes, so this pulls the full current state once when
        /// the fragment starts.
        /// </summary>
        private void InitializeView()
        {
            SetInitialButtonEnabledStates();
            UpdateVolumeRangeControlEnabledState();
            UpdateVolumeRangeControlValues();
            UpdateVolumeRangeControlVisibility();
        }

        private void SetInitialButtonEnabledStates()
        {
            VolumeUpButton.Enabled = ViewModel.VolumeUpCommand.CanExecute(null);
            VolumeDownButton.Enabled = ViewModel.VolumeDownCommand.CanExecute(null);
            HomeButton.Enabled = ViewModel.SelectHomeProgramCommand.CanExecute(null);
            MuteButton.Enabled = ViewModel.ToggleMuteMicrophoneCommand.CanExecute(null);
            ProgramToggleButton.Enabled = ViewModel.ToggleProgramCommand.CanExecute(null);
        }

        private void UpdateVolumeRangeControlValues()
        {
            // Visibility is refreshed here as well, so a settings change also updates which sides
            // are shown.
            UpdateVolumeRangeControlVisibility();
            UpdateVolumeRangeControlValues(LeftVolumeRangeControl, Side.Left);
            UpdateVolumeRangeControlValues(RightVolumeRangeControl, Side.Right);
        }

        private void UpdateVolumeRangeControlValues(RangeControl volumeRangeControl, Side side)
        {
            // Settings are looked up by Side. A setting that is not valid leaves the control's
            // current range untouched. For example, a valid setting with minimum 0, maximum 10,
            // default 5 and current 7 becomes SetRange(0, 10, 5, 7).
            var volumeSetting = ViewModel.AbsoluteVolumeSettings[side];
            if (volumeSetting.IsValid)
            {
                volumeRangeControl.SetRange(volumeSetting.MinimumStep, volumeSetting.MaximumStep, volumeSetting.DefaultStep, volumeSetting.CurrentStep);
            }
        }

        private void UpdateVolumeRangeControlEnabledState()
        {
            LeftVolumeRangeControl.Enabled = ViewModel.IsLeftVolumeRangeEnabled;
            RightVolumeRangeControl.Enabled = ViewModel.IsRightVolumeRangeEnabled;
        }

        private void UpdateVolumeRangeControlVisibility()
        {
            var availableSidesForVolume = ViewModel.AvailableSidesForVolume;

            // Sides are checked against ActionSide values. A missing side is made Invisible rather
            // than Gone, so it keeps its layout space and the other control does not move.
            LeftVolumeRangeControl.Visibility = availableSidesForVolume.Contains(ActionSide.Left) ? ViewStates.Visible : ViewStates.Invisible;
            RightVolumeRangeControl.Visibility = availableSidesForVolume.Contains(ActionSide.Right) ? ViewStates.Visible : ViewStates.Invisible;
        }

        private void RegisterButtons()
        {
            HomeButton.Click += OnHomeButtonClick;
            MuteButton.Click += OnMuteButtonClick;
            ProgramToggleButton.Click += OnProgramToggleButtonClick;
            VolumeDownButton.Click += OnVolumeDownButtonClick;
            VolumeUpButton.Click += OnVolumeUpButtonClick;
        }

        /// <summary>
        /// The left and right volume items are subscribed separately but share one handler. This
        /// list must stay in step with UnregisterViewModelEvents.
        /// </summary>
        private void RegisterViewModelEvents()
        {
            ViewModel.AbsoluteVolumeSettings.ItemLeft.PropertyChanged += OnAbsoluteVolumeSettingsPropertyChanged;
            ViewModel.AbsoluteVolumeSettings.ItemRight.PropertyChanged += OnAbsoluteVolumeSettingsPropertyChanged;
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
            ViewModel.SelectHomeProgramCommand.CanExecuteChanged += OnSelectHomeProgramCanExecuteChanged;
            ViewModel.ToggleMuteMicrophoneCommand.CanExecuteChanged += OnToggleMuteMicrophoneCanExecuteChanged;
            ViewModel.ToggleProgramCommand.CanExecuteChanged += OnToggleProgramCanExecuteChanged;
            ViewModel.VolumeUpCommand.CanExecuteChanged += OnVolumeUpCanExecuteChanged;
            ViewModel.VolumeDownCommand.CanExecuteChanged += OnVolumeDownCanExecuteChanged;
        }

        /// <summary>
        /// This removes the handlers from the same cached buttons that RegisterButtons used,
        /// because the cache is only cleared in OnCreateView, which does not run between OnStart
        /// and OnStop.
        /// </summary>
        private void UnregisterButtons()
        {
            HomeButton.Click -= OnHomeButtonClick;
            MuteButton.Click -= OnMuteButtonClick;
            ProgramToggleButton.Click -= OnProgramToggleButtonClick;
            VolumeDownButton.Click -= OnVolumeDownButtonClick;
            VolumeUpButton.Click -= OnVolumeUpButtonClick;
        }

        private void UnregisterViewModelEvents()
        {
            ViewModel.AbsoluteVolumeSettings.ItemLeft.PropertyChanged -= OnAbsoluteVolumeSettingsPropertyChanged;
            ViewModel.AbsoluteVolumeSettings.ItemRight.PropertyChanged -= OnAbsoluteVolumeSettingsPropertyChanged;
            ViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            ViewModel.SelectHomeProgramCommand.CanExecuteChanged -= OnSelectHomeProgramCanExecuteChanged;
            ViewModel.ToggleMuteMicrophoneCommand.CanExecuteChanged -= OnToggleMuteMicrophoneCanExecuteChanged;
            ViewModel.ToggleProgramCommand.CanExecuteChanged -= OnToggleProgramCanExecuteChanged;
            ViewModel.VolumeUpCommand.CanExecuteChanged -= OnVolumeUpCanExecuteChanged;
            ViewModel.VolumeDownCommand.CanExecuteChanged -= OnVolumeDownCanExecuteChanged;
        }
    }
}
