/*
 * Drives an Android remote-control screen from a view model resolved from the composition
 * container. OnCreateView clears cached widget references and inflates the layout. OnStart copies
 * the view model's current state into the widgets, subscribes to view model property and
 * CanExecuteChanged events and to widget clicks, then starts the view model and the side selection
 * control; OnStop undoes each of these steps. Clicks execute view model commands. Change events go
 * through RunOnUIThreadIfAttached and re-read the view model to refresh icons, titles and enabled
 * states. Widgets are found lazily by id and cached in fields until ResetCachedViews clears them.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection;

namespace Norlebex.MobileApps.UserInterface.RemoteControl
{
    /// <summary>
    /// Owns no state besides the cached widgets and one view model, so every refresh method reads
    /// the view model again instead of trusting earlier values.
    /// </summary>
    public sealed class RemoteControlFragment : FragmentBase
    {
        /// <summary>
        /// Cached widget references filled on first access by the matching property getter; they
        /// belong to one inflated view hierarchy and are cleared by ResetCachedViews.
        /// </summary>
        private SideSelectionControl _sideSelectionControl;
        private LinearLayout _programsButton;
        private ImageView _programsImageView;
        private ImageView _programsChevron;
        private ImageButton _pauseStreamButton;
        private ImageButton _volumeUpButton;
        private ImageButton _volumeDownButton;
        private ImageButton _muteButton;
        private ImageButton _homeButton;
        private TextView _selectedProgramTextView;

        /// <summary>
        /// Resolved once when the fragment instance is constructed, so the same view model outlives
        /// each recreated view; its event subscriptions must therefore be balanced across OnStart
        /// and OnStop.
        /// </summary>
        private readonly RemoteControlViewModel _viewModel = CompositionRoot.Container.Resolve<RemoteControlViewModel>();

        public RemoteControlFragment()
        {
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The getters would otherwise keep returning widgets from a previously inflated
            // hierarchy, because a non-null cached field is never looked up again.
            ResetCachedViews();
            // attachToRoot is false so the container only supplies layout parameters and the
            // fragment's returned view is attached by the fragment framework.
            var view = inflater.Inflate(Resource.Layout.RemoteControl, container, false);
            return view;
        }

        public override void OnStart()
        {
            // Widgets are filled from the current state before any handler is registered, because
            // the events only report later changes; this runs in OnStart, after OnCreateView, so
            // View is available to the getters.
            InitializeView();
            RegisterViewModelEvents();
            RegisterControlEvents();
            // Started only after the handlers are attached, so changes raised while starting reach
            // the widgets.
            _viewModel.Start();
            SideSelectionControl.Start();

            base.OnStart();
        }

        public override void OnStop()
        {
            // Mirrors OnStart step for step; a missed removal would leave a handler on the
            // long-lived view model and add a second copy on the next start.
            UnregisterViewModelEvents();
            UnregisterControlEvents();
            _viewModel.Stop();
            SideSelectionControl.Stop();

            base.OnStop();
        }

        public override void OnResume()
        {
            // Executed on every resume with a null parameter, not only on first display.
            _viewModel.ShowNewFeaturesDialogCommand.Execute(null);
            base.OnResume();
        }
        
        private void OnProgramsButtonClicked(object sender, EventArgs e)
        {
            LoadFragment(new ProgramSelectionFragment());
        }

        private void OnPauseStreamButtonClicked(object sender, EventArgs e)
        {
            // The action is chosen from HasPausedProgram at click time, the same flag
            // UpdatePauseStreamButton uses to pick the play or pause icon, so the shown icon and
            // the executed command stay in agreement.
            if (_viewModel.StreamingProgramSettings.HasPausedProgram)
            {
                _viewModel.ResumeStreamingProgramCommand.Execute(null);
            }
            else
            {
                _viewModel.PauseStreamingProgramCommand.Execute(null);
            }
        }

        private void OnVolumeUpButtonClicked(object sender, EventArgs e)
        {
            _viewModel.IncreaseVolumeCommand.Execute(null);
        }

        private void OnVolumeDownButtonClicked(object sender, EventArgs e)
        {
            _viewModel.DecreaseVolumeCommand.Execute(null);
        }

        private void OnMuteButtonClicked(object sender, EventArgs e)
        {
            _viewModel.ToggleMuteMicrophoneCommand.Execute(null);
        }

        private void OnHomeButtonClicked(object sender, EventArgs e)
        {
            _viewModel.SelectHomeProgramCommand.Execute(null);
        }

        private void OnSideSelectionControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only SelectedActionSide changes are forwarded; the value sent is read from the
            // control when the work runs, not taken from the event arguments.
            this.RunOnUIThreadIfAttached(() =>
            {
                if (e.PropertyName == "SelectedActionSide")
                {
                    _viewModel.SetSelectedSidesCommand.Execute(SideSelectionControl.SelectedActionSide);
                }
            });
        }

        private void OnPauseOrResumeCommandCanExecuteChanged(object sender, EventArgs e)
        {
            // Both the pause and the resume command feed this one handler, because the button's
            // enabled state comes from whichever of the two matches HasPausedProgram.
            this.RunOnUIThreadIfAttached(UpdatePauseStreamButton);
        }

        private void OnIncreaseVolumeCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(() =>
            {
                // Each CanExecuteChanged handler re-queries its own command with a null parameter,
                // matching how the click handlers execute it.
                VolumeUpButton.Enabled = _viewModel.IncreaseVolumeCommand.CanExecute(null);
            });
        }

        private void OnDecreaseVolumeCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(() =>
            {
                VolumeDownButton.Enabled = _viewModel.DecreaseVolumeCommand.CanExecute(null);
            });
        }        
        
        private void OnToggleMuteMicrophoneCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(() =>
            {
                MuteButton.Enabled = _viewModel.ToggleMuteMicrophoneCommand.CanExecute(null);
            });
        }        

        private void OnSelectHomeProgramCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(() =>
            {
                HomeButton.Enabled = _viewModel.SelectHomeProgramCommand.CanExecute(null);
            });
        }

        private void OnSetSelectedSidesCanExecuteChanged(object sender, EventArgs e)
        {
            // The side control's enabled state depends on SetSelectedSidesCommand.CanExecute for
            // the current side, so a change there reruns the whole side update.
            this.RunOnUIThreadIfAttached(UpdateSideSelectionControl);
        }

        private void OnStreamingProgramSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RunOnUIThreadIfAttached(() =>
            {
                // Property names other than HasPausedProgram are ignored here.
                if (e.PropertyName == "HasPausedProgram")
                {
                    UpdatePauseStreamButton();
                }
            });
        }

        private void OnActiveProgramSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RunOnUIThreadIfAttached(() =>
            {
                // Two separate checks, so each event refreshes only the title or only the icon
                // that it names.
                if (e.PropertyName == "ActiveProgramName")
                {
                    UpdateActiveProgramTitle();
                }

                if (e.PropertyName == "ActiveProgramIcon")
                {
                    UpdateActiveProgramIcon();
                }
            });
        }

        private void OnIsProgramSelectionAvailableChanged(object sender, EventArgs e)
        {
           // Availability changes both the enabled state and which icon variant is shown, so the
           // full update is run rather than only the enabled flags.
           this.RunOnUIThreadIfAttached(UpdateIsProgramSelectionEnabled);
        }

        private void OnActionSideSelectionSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateSideSelectionControl);
        }

        /// <summary>
        /// Sets every widget from the view model in one pass; it is the only place the four plain
        /// buttons get their enabled state before their CanExecuteChanged events fire.
        /// </summary>
        private void InitializeView()
        {
            UpdateLabels();
            UpdateActiveProgramTitle();
            UpdateActiveProgramIcon();
            UpdatePauseStreamButton();
            UpdateIsProgramSelectionEnabled();
            UpdateSideSelectionControl();
            VolumeUpButton.Enabled = _viewModel.IncreaseVolumeCommand.CanExecute(null);
            VolumeDownButton.Enabled = _viewModel.DecreaseVolumeCommand.CanExecute(null);
            MuteButton.Enabled = _viewModel.ToggleMuteMicrophoneCommand.CanExecute(null);
            HomeButton.Enabled = _viewModel.SelectHomeProgramCommand.CanExecute(null);
        }

        /// <summary>
        /// Example: HasActiveOrPausedProgram true and HasPausedProgram true gives a visible play
        /// icon enabled by ResumeStreamingProgramCommand; HasPausedProgram false gives a pause icon
        /// enabled by PauseStreamingProgramCommand. With no active or paused program the button is
        /// Invisible, keeping its layout space.
        /// </summary>
        public void UpdatePauseStreamButton()
        {
            PauseStreamButton.Visibility = _viewModel.StreamingProgramSettings.HasActiveOrPausedProgram
                ? ViewStates.Visible
                : ViewStates.Invisible;
            if (_viewModel.StreamingProgramSettings.HasPausedProgram)
            {
                // Reads resources through Activity, so this needs the fragment to be attached to
                // an activity.
                PauseStreamButton.SetImageDrawable(Activity.Resources.GetDrawable(Resource.Drawable.icon_command_play));
                PauseStreamButton.Enabled = _viewModel.ResumeStreamingProgramCommand.CanExecute(null);
            }
            else
            {
                PauseStreamButton.SetImageDrawable(Activity.Resources.GetDrawable(Resource.Drawable.icon_command_pause));
                PauseStreamButton.Enabled = _viewModel.PauseStreamingProgramCommand.CanExecute(null);
            }
        }

        private void UpdateActiveProgramTitle()
        {
            // The action bar always shows the translated screen title; the program name falls back
            // to that same translated title when ActiveProgramName is null or empty, e.g. an empty
            // name makes both texts equal.
            string title = _viewModel.TranslationManager.Translate(LocalizationKeys.RemoteControl.Title);
            string programName = !string.IsNullOrEmpty(_viewModel.ActiveProgramSettings.ActiveProgramName)
                ? _viewModel.ActiveProgramSettings.ActiveProgramName
                : _viewModel.TranslationManager.Translate(LocalizationKeys.RemoteControl.Title);
            SelectedProgramTextView.Text = programName;
            Activity.SetActionBarTitle(title);
        }

        private void UpdateActiveProgramIcon()
        {
            // The icon variant follows IsProgramSelectionAvailable: the alternate image when
            // selection is possible, the disabled image otherwise.
            Drawable icon = _viewModel.IsProgramSelectionAvailable
                ? _viewModel.ActiveProgramSettings.ActiveProgramIcon.GetAlternateImage<Drawable>()
                : _viewModel.ActiveProgramSettings.ActiveProgramIcon.GetDisabledImage<Drawable>();
            ProgramsImageView.SetImageDrawable(icon);
        }

        private void UpdateIsProgramSelectionEnabled()
        {
            // The button, its chevron and its image are enabled together from the same flag, so
            // they never disagree.
            ProgramsButton.Enabled = _viewModel.IsProgramSelectionAvailable;
            ProgramsChevron.Enabled = _viewModel.IsProgramSelectionAvailable;
            ProgramsImageView.Enabled = _viewModel.IsProgramSelectionAvailable;
            UpdateActiveProgramIcon();
        }

        /// <summary>
        /// The control is shown only when the settings are valid and the available sides include
        /// Both; e.g. available sides Left and Right only hide it with Gone. When it is shown but
        /// SelectedSides maps to no ActionSide, it is disabled and its earlier selection is left
        /// unchanged.
        /// </summary>
        private void UpdateSideSelectionControl()
        {
            if (!_viewModel.ActionSideSelectionSettings.IsValid)
            {
                SideSelectionControl.Visibility = ViewStates.Gone;
                return;
            }

            // Materialized once so Contains does not enumerate the source again.
            var availableSides = _viewModel.ActionSideSelectionSettings.AvailableActionSides.ToList();
            bool canSetBothSides = availableSides.Contains(ActionSide.Both);
            if (!canSetBothSides)
            {
                SideSelectionControl.Visibility = ViewStates.Gone;
                return;
            }

            SideSelectionControl.Visibility = ViewStates.Visible;

            // ToActionSide returns a nullable value; null means the current selection has no
            // single ActionSide form.
            ActionSide? selectedActionSide = _viewModel.ActionSideSelectionSettings.SelectedSides.ToActionSide();
            if (selectedActionSide != null)
            {
                SideSelectionControl.SelectedActionSide = selectedActionSide.Value;
                // Enabled only if the command accepts the side that is currently selected, passed
                // as the command parameter.
                SideSelectionControl.SetIsEnabled(_viewModel.SetSelectedSidesCommand.CanExecute(selectedActionSide.Value));
            }
            else
            {
                SideSelectionControl.SetIsEnabled(false);
            }
        }

        /// <summary>
        /// Every subscription here has a matching removal in UnregisterViewModelEvents; the two
        /// lists must be kept in step when events are added.
        /// </summary>
        private void RegisterViewModelEvents()
        {
            // PropertyChanged is attached to the sub-objects as they are at start time; the
            // handlers read the view model again on each event.
            _viewModel.StreamingProgramSettings.PropertyChanged += OnStreamingProgramSettingsPropertyChanged;
            _viewModel.ActiveProgramSettings.PropertyChanged += OnActiveProgramSettingsPropertyChanged;
            _viewModel.IsProgramSelectionAvailableChanged += OnIsProgramSelectionAvailableChanged;
            _viewModel.ActionSideSelectionSettings.PropertyChanged += OnActionSideSelectionSettingsPropertyChanged;
            _viewModel.PauseStreamingProgramCommand.CanExecuteChanged += OnPauseOrResumeCommandCanExecuteChanged;
            _viewModel.ResumeStreamingProgramCommand.CanExecuteChanged += OnPauseOrResumeCommandCanExecuteChanged;
            _viewModel.IncreaseVolumeCommand.CanExecuteChanged += OnIncreaseVolumeCanExecuteChanged;
            _viewModel.DecreaseVolumeCommand.CanExecuteChanged += OnDecreaseVolumeCanExecuteChanged;
            _viewModel.ToggleMuteMicrophoneCommand.CanExecuteChanged += OnToggleMuteMicrophoneCanExecuteChanged;
            _viewModel.SelectHomeProgramCommand.CanExecuteChanged += OnSelectHomeProgramCanExecuteChanged;
            _viewModel.SetSelectedSidesCommand.CanExecuteChanged += OnSetSelectedSidesCanExecuteChanged;
        }

        /// <summary>
        /// Each click handler added here is removed in UnregisterControlEvents, so widgets never
        /// carry duplicate handlers across starts.
        /// </summary>
        private void RegisterControlEvents()
        {
            ProgramsButton.Click += OnProgramsButtonClicked;
            PauseStreamButton.Click += OnPauseStreamButtonClicked;
            VolumeUpButton.Click += OnVolumeUpButtonClicked;
            VolumeDownButton.Click += OnVolumeDownButtonClicked;
            MuteButton.Click += OnMuteButtonClicked;
            HomeButton.Click += OnHomeButtonClicked;
            // PropertyChanged is used here instead of a click, so the selected side reaches the
            // view model whenever the control reports a new SelectedActionSide.
            SideSelectionControl.PropertyChanged += OnSideSelectionControlPropertyChanged;
        }

        private void UnregisterViewModelEvents()
        {
            _viewModel.StreamingProgramSettings.PropertyChanged -= OnStreamingProgramSettingsPropertyChanged;
            _viewModel.ActiveProgramSettings.PropertyChanged -= OnActiveProgramSettingsPropertyChanged;
            _viewModel.IsProgramSelectionAvailableChanged -= OnIsProgramSelectionAvailableChanged;
            _viewModel.ActionSideSelectionSettings.PropertyChanged -= OnActionSideSelectionSettingsPropertyChanged;
            _viewModel.PauseStreamingProgramCommand.CanExecuteChanged -= OnPauseOrResumeCommandCanExecuteChanged;
            _viewModel.ResumeStreamingProgramCommand.CanExecuteChanged -= OnPauseOrResumeCommandCanExecuteChanged;
            _viewModel.IncreaseVolumeCommand.CanExecuteChanged -= OnIncreaseVolumeCanExecuteChanged;
            _viewModel.DecreaseVolumeCommand.CanExecuteChanged -= OnDecreaseVolumeCanExecuteChanged;
            _viewModel.ToggleMuteMicrophoneCommand.CanExecuteChanged -= OnToggleMuteMicrophoneCanExecuteChanged;
            _viewModel.SelectHomeProgramCommand.CanExecuteChanged -= OnSelectHomeProgramCanExecuteChanged;
            _viewModel.SetSelectedSidesCommand.CanExecuteChanged -= OnSetSelectedSidesCanExecuteChanged;
        }

        private void UnregisterControlEvents()
        {
            ProgramsButton.Click -= OnProgramsButtonClicked;
            PauseStreamButton.Click -= OnPauseStreamButtonClicked;
            VolumeUpButton.Click -= OnVolumeUpButtonClicked;
            VolumeDownButton.Click -= OnVolumeDownButtonClicked;
            MuteButton.Click -= OnMuteButtonClicked;
            HomeButton.Click -= OnHomeButtonClicked;
            SideSelectionControl.PropertyChanged -= OnSideSelectionControlPropertyChanged;
        }

        private void UpdateLabels()
        {
            // The Left, Right and Both labels are translated again on every start.
            SideSelectionControl.LeftTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Enums.UserInterface.Localization.BasicWord.Left);
            SideSelectionControl.RightTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Enums.UserInterface.Localization.BasicWord.Right);
            SideSelectionControl.BothTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Enums.UserInterface.Localization.BasicWord.Both);
        }

        /// <summary>
        /// Looks the widget up in View on first use and caches it; because a null result is not
        /// cached, a failed lookup is retried on the next access. The getters depend on View, so
        /// they are usable only while a view hierarchy exists.
        /// </summary>
        public SideSelectionControl SideSelectionControl
        {
            get
            {
                return _sideSelectionControl ?? (_sideSelectionControl = View.FindViewById<SideSelectionControl>(UserInterface.Resource.Id.RemoteControl_SideSelectionControl));
            }
        }

        public ImageView ProgramsImageView
        {
            get
            {
                return _programsImageView ?? (_programsImageView = View.FindViewById<ImageView>(UserInterface.Resource.Id.RemoteControl_ProgramsImageView));
            }
        }

        public LinearLayout ProgramsButton
        {
            get
            {
                return _programsButton ?? (_programsButton = View.FindViewById<LinearLayout>(UserInterface.Resource.Id.RemoteControl_ProgramsButton));
            }
        }

        public ImageView ProgramsChevron
        {
            get
            {
                return _programsChevron ?? (_programsChevron = View.FindViewById<ImageView>(UserInterface.Resource.Id.RemoteControl_ProgramsChevron));
            }
        }

        public ImageButton PauseStreamButton
        {
            get
            {
                return _pauseStreamButton ?? (_pauseStreamButton = View.FindViewById<ImageButton>(UserInterface.Resource.Id.RemoteControl_PauseStreamButton));
            }
        }

        public ImageButton VolumeUpButton
        {
            get
            {
                return _volumeUpButton ?? (_volumeUpButton = View.FindViewById<ImageButton>(UserInterface.Resource.Id.RemoteControl_VolumeUpButton));
            }
        }

        public ImageButton VolumeDownButton
        {
            get
            {
                return _volumeDownButton ?? (_volumeDownButton = View.FindViewById<ImageButton>(UserInterface.Resource.Id.RemoteControl_VolumeDownButton));
            }
        }

        public ImageButton MuteButton
        {
            get
            {
                return _muteButton ?? (_muteButton = View.FindViewById<ImageButton>(UserInterface.Resource.Id.RemoteControl_MuteButton));
            }
        }

        public ImageButton HomeButton
        {
            get
            {
                return _homeButton ?? (_homeButton = View.FindViewById<ImageButton>(UserInterface.Resource.Id.RemoteControl_HomeButton));
            }
        }

        public TextView SelectedProgramTextView
        {
            get
            {
                return _selectedProgramTextView ?? (_selectedProgramTextView = View.FindViewById<TextView>(UserInterface.Resource.Id.RemoteControl_SelectedProgramTextView));
            }
        }

        /// <summary>
        /// Public so callers can force the getters to look widgets up again in the current View;
        /// OnCreateView calls it before inflating.
        /// </summary>
        public void ResetCachedViews()
        {
            _sideSelectionControl = null;
            _programsButton = null;
            _programsChevron = null;
            _programsImageView = null;
            _pauseStreamButton = null;
            _volumeUpButton = null;
            _volumeDownButton = null;
            _muteButton = null;
            _homeButton = null;
            _selectedProgramTextView = null;
        }
    }
}
