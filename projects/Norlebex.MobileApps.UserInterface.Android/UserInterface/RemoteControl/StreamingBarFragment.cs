/*
 * Fragment for the streaming control bar: one pause/resume button and two volume buttons, backed
 * by a view model taken from the composition container. OnCreateView inflates the layout and keeps
 * the buttons. OnStart translates the label, syncs every button with the view model, then wires up
 * clicks and view model events, and OnStop removes both sets of handlers. View model change events
 * are routed through RunOnUIThreadIfAttached before any button is touched, and the paused flag in
 * StreamingProgramSettings decides whether the single button pauses or resumes.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Extensions;
using Resource = Norlebex.MobileApps.UserInterface.Resource;

namespace Norlebex.MobileApps.UserInterface.RemoteControl
{
    public sealed class StreamingBarFragment : Fragment
    {
        #region Fields

        /// <summary>
        /// Resolved once, when the fragment object is constructed, and kept for its whole lifetime
        /// across starts and stops.
        /// </summary>
        private readonly StreamingBarViewModel _viewModel = CompositionRoot.Container.Resolve<StreamingBarViewModel>();

        private ImageButton _pauseButton;
        private ImageButton _volumeUpButton;
        private ImageButton _volumeDownButton;

        #endregion

        #region Methods

        #region Overrides of Fragment

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);

            View view = inflater.Inflate(Resource.Layout.streaming_bar_view, container, false);

            // OnStart and the update methods use these fields, so they rely on OnCreateView having
            // run first.
            _pauseButton = view.FindViewById<ImageButton>(Resource.Id.PauseImageButton);
            _volumeUpButton = view.FindViewById<ImageButton>(Resource.Id.VolumeUpButton);
            _volumeDownButton = view.FindViewById<ImageButton>(Resource.Id.VolumeDownButton);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // State is synced before the handlers are wired, so the buttons show the current view
            // model state even if no event arrives.
            TranslateLabels();
            UpdateState();
            RegisterButtons();
            RegisterViewModelEvents();
        }

        public override void OnStop()
        {
            base.OnStop();

            // Removing exactly what OnStart added keeps one subscription per start; otherwise each
            // restart would add another copy, and a single tap would run a command more than once.
            UnregisterButtons();
            UnregisterViewModelEvents();
        }

        #endregion

        #region Private Methods

        private void OnPauseButtonClick(object sender, EventArgs e)
        {
            // One button serves both actions: when a program is paused a tap resumes it, otherwise
            // a tap pauses.
            if (_viewModel.StreamingProgramSettings.HasPausedProgram)
            {
                _viewModel.ResumeStreamingProgramCommand.Execute(null);
            }
            else
            {
                _viewModel.PauseStreamingProgramCommand.Execute(null);
            }
        }

        private void OnVolumeUpButtonClick(object sender, EventArgs e)
        {
            _viewModel.AdjustVolumeUpCommand.Execute(null);
        }

        private void OnVolumeDownButtonClick(object sender, EventArgs e)
        {
            _viewModel.AdjustVolumeDownCommand.Execute(null);
        }

        private void OnStreamingProgramSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any change to a settings property triggers a full refresh of all buttons, not only
            // the one tied to that property.
            this.RunOnUIThreadIfAttached(UpdateState);
        }

        private void OnPauseOrResumeCommandCanExecuteChanged(object sender, EventArgs e)
        {
            // The pause and resume commands share this handler, because the button's enabled state
            // depends on whichever command applies at the moment.
            this.RunOnUIThreadIfAttached(UpdatePauseButtonEnabled);
        }

        private void OnVolumeDownCommandCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateVolumeDownButtonVisibility);
        }

        private void OnVolumeUpCommandCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateVolumeUpButtonVisibility);
        }

        private void UpdateState()
        {
            UpdatePauseButtonImage();
            UpdatePauseButtonEnabled();
            UpdateVolumeDownButtonVisibility();
            UpdateVolumeUpButtonVisibility();
        }

        private void UpdatePauseButtonImage()
        {
            // The image uses the same paused check as the click handler, so the picture matches
            // the action a tap would take.
            if (_viewModel.StreamingProgramSettings.HasPausedProgram)
            {
                _pauseButton.SetImageDrawable(Activity.Resources.GetDrawable(Resource.Drawable.StreamingResumeButtonStateListImage));
            }
            else
            {
                _pauseButton.SetImageDrawable(Activity.Resources.GetDrawable(Resource.Drawable.StreamingPauseButtonStateListImage));
            }
        }

        private void UpdatePauseButtonEnabled()
        {
            // The enabled state comes from CanExecute of the command a tap would run, for example
            // the resume command's when a program is paused.
            if (_viewModel.StreamingProgramSettings.HasPausedProgram)
            {
                _pauseButton.Enabled = _viewModel.ResumeStreamingProgramCommand.CanExecute(null);
            }
            else
            {
                _pauseButton.Enabled = _viewModel.PauseStreamingProgramCommand.CanExecute(null);
            }
        }

        /// <summary>
        /// When their command cannot execute, the volume buttons are hidden with Gone, which also
        /// frees their space, rather than disabled.
        /// </summary>
        private void UpdateVolumeButtonVisibility(ImageButton button, bool canExecute)
        {
            button.Visibility = canExecute ? ViewStates.Visible : ViewStates.Gone;
        }

        private void UpdateVolumeDownButtonVisibility()
        {
            UpdateVolumeButtonVisibility(_volumeDownButton, _viewModel.AdjustVolumeDownCommand.CanExecute(null));
        }

        private void UpdateVolumeUpButtonVisibility()
        {
            UpdateVolumeButtonVisibility(_volumeUpButton, _viewModel.AdjustVolumeUpCommand.CanExecute(null));
        }

        private void RegisterButtons()
        {
            _pauseButton.Click += OnPauseButtonClick;
            _volumeUpButton.Click += OnVolumeUpButtonClick;
            _volumeDownButton.Click += OnVolumeDownButtonClick;
        }

        private void RegisterViewModelEvents()
        {
            _viewModel.StreamingProgramSettings.PropertyChanged += OnStreamingProgramSettingsPropertyChanged;
            // Pause and resume share one handler, and both subscriptions are needed so the button
            // reacts to a change in either command.
            _viewModel.PauseStreamingProgramCommand.CanExecuteChanged += OnPauseOrResumeCommandCanExecuteChanged;
            _viewModel.ResumeStreamingProgramCommand.CanExecuteChanged += OnPauseOrResumeCommandCanExecuteChanged;
            _viewModel.AdjustVolumeUpCommand.CanExecuteChanged += OnVolumeUpCommandCanExecuteChanged;
            _viewModel.AdjustVolumeDownCommand.CanExecuteChanged += OnVolumeDownCommandCanExecuteChanged;
        }

        private void UnregisterButtons()
        {
            _pauseButton.Click -= OnPauseButtonClick;
            _volumeUpButton.Click -= OnVolumeUpButtonClick;
            _volumeDownButton.Click -= OnVolumeDownButtonClick;
        }

        private void UnregisterViewModelEvents()
        {
            _viewModel.StreamingProgramSettings.PropertyChanged -= OnStreamingProgramSettingsPropertyChanged;
            _viewModel.PauseStreamingProgramCommand.CanExecuteChanged -= OnPauseOrResumeCommandCanExecuteChanged;
            _viewModel.ResumeStreamingProgramCommand.CanExecuteChanged -= OnPauseOrResumeCommandCanExecuteChanged;
            _viewModel.AdjustVolumeUpCommand.CanExecuteChanged -= OnVolumeUpCommandCanExecuteChanged;
            _viewModel.AdjustVolumeDownCommand.CanExecuteChanged -= OnVolumeDownCommandCanExecuteChanged;
        }

        private void TranslateLabels()
        {
            Resource.Id.StreamSourceTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.RemoteControlAdvanced.Streaming);
        }

        #endregion

        #endregion
    }
}
