/*
 * Presents remote control buttons for the home program, mute, program toggle, volume up and volume
 * down; each forwards its click to the matching command of a view model resolved from the
 * composition container. Each button's Enabled state follows its command's CanExecute: it is set
 * on start, then updated from CanExecuteChanged through RunOnUIThreadIfAttached. The action bar
 * title follows the view model's Title and TitleChanged. OnStart attaches the click and view model
 * handlers, and OnStop detaches the same set. Button views are looked up and cached on first use
 * and cleared each time a new view is inflated.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.Settings;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.Standard
{
    /// <summary>
    /// A fragment that presents a standard remote control UI.
    /// </summary>
    public sealed class RemoteControlStandardFragment : Android.App.Fragment
    {
        private ImageButton _homeButton;
        private ImageButton _muteButton;
        private ImageButton _programToggleButton;
        private ImageButton _volumeDownButton;
        private ImageButton _volumeUpButton;
        /// <summary>
        /// Resolved once per fragment instance and kept when the view is recreated; its Start and
        /// Stop calls are paired with the fragment's OnStart and OnStop.
        /// </summary>
        private readonly RemoteControlStandardViewModel _viewModel = CompositionRoot.Container.Resolve<RemoteControlStandardViewModel>();

        ///<summary>
        /// Public properties.  
        ///</summary>
        #region Public Properties

        public ImageButton HomeButton
        {
            // Reads the fragment's View property, so it can only be used after OnCreateView has
            // returned a view; the button found there is then cached until ResetCachedViews.
            get { return _homeButton ?? (_homeButton = View.FindViewById<ImageButton>(Resource.Id.HomeButton)); }
        }

        public ImageButton MuteButton
        {
            get { return _muteButton ?? (_muteButton = View.FindViewById<ImageButton>(Resource.Id.MuteButton)); }
        }

        public ImageButton ProgramToggleButton
        {
            get { return _programToggleButton ?? (_programToggleButton = View.FindViewById<ImageButton>(Resource.Id.ToggleProgramButton)); }
        }

        public ImageButton VolumeDownButton
        {
            get { return _volumeDownButton ?? (_volumeDownButton = View.FindViewById<ImageButton>(Resource.Id.VolumeDownButton)); }
        }

        public ImageButton VolumeUpButton
        {
            get { return _volumeUpButton ?? (_volumeUpButton = View.FindViewById<ImageButton>(Resource.Id.VolumeUpButton)); }
        }
        #endregion

        ///<summary>
        /// Methods.  
        ///</summary>
        #region Methods

        public void ResetCachedViews()
        {
            // The cached buttons belong to one inflated view; clearing them makes the next
            // property read look them up in the new view instead of using buttons from the old
            // one.
            _homeButton = null;
            _muteButton = null;
            _programToggleButton = null;
            _volumeDownButton = null;
            _volumeUpButton = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ResetCachedViews();
            // Tells the host activity to call OnCreateOptionsMenu and OnOptionsItemSelected for
            // this fragment.
            SetHasOptionsMenu(true);
            return inflater.Inflate(Resource.Layout.RemoteControlStandardFragment, container, false);
        }

        public override void OnStart()
        {
            base.OnStart();
            _viewModel.Start();
            RegisterButtons();
            RegisterViewModelEvents();
            // Runs after the handlers are attached, so a change raised between subscribing and
            // reading the initial state still reaches a handler.
            SetInitialValues();
        }

        public override void OnStop()
        {
            // Removes the same delegates added in OnStart, so after each stop no click or view
            // model handler from this fragment stays attached.
            base.OnStop();
            _viewModel.Stop();
            UnregisterButtons();
            UnregisterViewModelEvents();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater menuInflater)
        {
            menuInflater.Inflate(Resource.Menu.Main, menu);
            base.OnCreateOptionsMenu(menu, menuInflater);

            // Runs after the menu is inflated, because FindItem in TranslateMenuItems needs the
            // settings item to exist.
            TranslateMenuItems(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Returning true marks the selection as handled; other items fall through to the base
            // implementation.
            if (item.ItemId == Resource.Id.MainMenu_BtnSettings)
            {
                Activity.StartActivity(typeof(SettingsActivity));
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void OnHomeButtonClick(object sender, EventArgs e)
        {
            _viewModel.SelectHomeProgramCommand.Execute(null);
        }

        private void OnMuteButtonClick(object sender, EventArgs e)
        {
            _viewModel.ToggleMuteMicrophoneCommand.Execute(null);
        }

        private void OnVolumeUpButtonClick(object sender, EventArgs e)
        {
            _viewModel.VolumeUpCommand.Execute(null);
        }

        private void OnVolumeDownButtonClick(object sender, EventArgs e)
        {
            _viewModel.VolumeDownCommand.Execute(null);
        }

        private void OnProgramToggleButtonClick(object sender, EventArgs e)
        {
            _viewModel.ToggleProgramCommand.Execute(null);
        }

        private void OnVolumeCanExecuteChanged(object sender, EventArgs e)
        {
            // The button update goes through RunOnUIThreadIfAttached instead of touching the views
            // directly from the thread that raised the event; both volume commands share this
            // handler, so a change to either one refreshes both buttons.
            this.RunOnUIThreadIfAttached(() =>
            {
                VolumeUpButton.Enabled = _viewModel.VolumeUpCommand.CanExecute(null);
                VolumeDownButton.Enabled = _viewModel.VolumeDownCommand.CanExecute(null);
            });
        }

        private void OnToggleProgramCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(() =>
            {
                ProgramToggleButton.Enabled = _viewModel.ToggleProgramCommand.CanExecute(null);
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

        private void OnTitleChanged(object sender, EventArgs e)
        {
            // Title changes are routed the same way as the button state updates.
            this.RunOnUIThreadIfAttached(UpdateTitle);
        }

        private void SetInitialValues()
        {
            SetInitialButtonEnabledStates();
            UpdateTitle();
        }

        private void SetInitialButtonEnabledStates()
        {
            VolumeUpButton.Enabled = _viewModel.VolumeUpCommand.CanExecute(null);
            VolumeDownButton.Enabled = _viewModel.VolumeDownCommand.CanExecute(null);
            HomeButton.Enabled = _viewModel.SelectHomeProgramCommand.CanExecute(null);
            MuteButton.Enabled = _viewModel.ToggleMuteMicrophoneCommand.CanExecute(null);
            ProgramToggleButton.Enabled = _viewModel.ToggleProgramCommand.CanExecute(null);
        }

        private void UpdateTitle()
        {
            // The title is written to the host activity's action bar, so this fragment sets the
            // activity's visible title.
            Activity.ActionBar.Title = _viewModel.Title;
        }

        private void RegisterButtons()
        {
            HomeButton.Click += OnHomeButtonClick;
            MuteButton.Click += OnMuteButtonClick;
            ProgramToggleButton.Click += OnProgramToggleButtonClick;
            VolumeDownButton.Click += OnVolumeDownButtonClick;
            VolumeUpButton.Click += OnVolumeUpButtonClick;
        }

        private void RegisterViewModelEvents()
        {
            _viewModel.TitleChanged += OnTitleChanged;
            _viewModel.SelectHomeProgramCommand.CanExecuteChanged += OnSelectHomeProgramCanExecuteChanged;
            _viewModel.ToggleMuteMicrophoneCommand.CanExecuteChanged += OnToggleMuteMicrophoneCanExecuteChanged;
            _viewModel.ToggleProgramCommand.CanExecuteChanged += OnToggleProgramCanExecuteChanged;
            _viewModel.VolumeUpCommand.CanExecuteChanged += OnVolumeCanExecuteChanged;
            // Both volume commands use the same handler; UnregisterViewModelEvents removes it from
            // each command separately to balance these two subscriptions.
            _viewModel.VolumeDownCommand.CanExecuteChanged += OnVolumeCanExecuteChanged;
        }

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
            _viewModel.TitleChanged -= OnTitleChanged;
            _viewModel.SelectHomeProgramCommand.CanExecuteChanged -= OnSelectHomeProgramCanExecuteChanged;
            _viewModel.ToggleMuteMicrophoneCommand.CanExecuteChanged -= OnToggleMuteMicrophoneCanExecuteChanged;
            _viewModel.ToggleProgramCommand.CanExecuteChanged -= OnToggleProgramCanExecuteChanged;
            _viewModel.VolumeUpCommand.CanExecuteChanged -= OnVolumeCanExecuteChanged;
            _viewModel.VolumeDownCommand.CanExecuteChanged -= OnVolumeCanExecuteChanged;
        }

        private void TranslateMenuItems(IMenu menu)
        {
            var settings = menu.FindItem(Resource.Id.MainMenu_BtnSettings);
            // Relies on the Main menu resource containing the settings item id; the title comes
            // from the view model's translation manager.
            settings.SetTitle(_viewModel.TranslationManager.Translate(MobileApps.Localization.LocalizationKeys.Settings.Title));
        }

        #endregion
    }
}
