/*
 * Drives the streamer settings page. Two switches mirror CallerIdEnabled and ButtonsLocked, three
 * buttons open the dialing, during-call and message settings pages, and one button runs the view
 * model's pairing command. OnStart starts the view model, listens for SettingsUpdated, translates,
 * redraws and only then attaches the control handlers; OnStop undoes this in reverse. Switch
 * changes reach the view model commands only when they differ from the stored setting, so a redraw
 * does not echo a value back. Every control is enabled only while the settings are valid.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration
{
    /// <summary>
    /// Streamer settings: caller ID and button lock switches, the dialing, during-call and message pages, and the
    /// streamer's pairing mode. The switches follow the streamer's settings and are usable only while those are valid.
    /// </summary>
    public sealed class AccessoryConfigurationFragment : Fragment
    {
        private Switch _callerIdSwitch;
        private Switch _lockButtonsSwitch;
        private Button _dialingOptionsButton;
        private Button _duringCallOptionsButton;
        private Button _messagesButton;
        private Button _startPairingButton;

        /// <summary>
        /// Resolved from the container when the fragment object is created, before any lifecycle
        /// callback runs.
        /// </summary>
        private readonly AccessoryConfigurationViewModel _viewModel = CompositionRoot.Container.Resolve<AccessoryConfigurationViewModel>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Controls are looked up once per created view and are used only between OnStart and
            // OnStop.
            var view = inflater.Inflate(Resource.Layout.Settings_AccessoryConfiguration, container, false);

            _callerIdSwitch = view.FindViewById<Switch>(Resource.Id.AccessoryConfiguration_CallerIdSwitch);
            _lockButtonsSwitch = view.FindViewById<Switch>(Resource.Id.AccessoryConfiguration_LockButtonsSwitch);
            _dialingOptionsButton = view.FindViewById<Button>(Resource.Id.AccessoryConfiguration_DialingOptionsButton);
            _duringCallOptionsButton = view.FindViewById<Button>(Resource.Id.AccessoryConfiguration_DuringCallOptionsButton);
            _messagesButton = view.FindViewById<Button>(Resource.Id.AccessoryConfiguration_MessagesButton);
            _startPairingButton = view.FindViewById<Button>(Resource.Id.AccessoryConfiguration_StartPairingButton);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // An update raised during Start itself is not heard, but the UpdateView call below
            // reads the current settings anyway.
            _viewModel.Start();
            _viewModel.SettingsUpdated += OnSettingsUpdated;

            TranslateLabels();
            UpdateView();
            // Handlers are attached after the first UpdateView, so setting the switches to their
            // stored values raises no commands.
            RegisterButtons();
        }

        public override void OnStop()
        {
            base.OnStop();

            // Handlers are detached before the view model stops, so no command reaches it after
            // Stop.
            UnregisterButtons();
            _viewModel.SettingsUpdated -= OnSettingsUpdated;
            _viewModel.Stop();
        }

        private void OnSettingsUpdated(object sender, EventArgs e)
        {
            // The redraw is handed to the RunOnUIThreadIfAttached extension because views may only
            // be changed on the UI thread.
            this.RunOnUIThreadIfAttached(UpdateView);
        }

        /// <summary>
        /// A change that only mirrors the stored value (from UpdateView) sends nothing to the streamer.
        /// </summary>
        private void OnCallerIdSwitchChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (e.IsChecked != _viewModel.Settings.CallerIdEnabled)
            {
                _viewModel.SetCallerIdEnabledCommand.Execute(e.IsChecked);
            }
        }

        private void OnLockButtonsSwitchChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Same filter as for caller ID. With ButtonsLocked stored as true, a user turning the
            // switch off gives false, which differs, so LockButtonsCommand runs with false. A
            // redraw setting the switch back to true matches and sends nothing.
            if (e.IsChecked != _viewModel.Settings.ButtonsLocked)
            {
                _viewModel.LockButtonsCommand.Execute(e.IsChecked);
            }
        }

        private void OnDialingOptionsButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(DialingOptionsActivity));
        }

        private void OnDuringCallOptionsButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(DuringCallOptionsActivity));
        }

        private void OnMessagesButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(MessagesActivity));
        }

        private void OnStartPairingButtonClick(object sender, EventArgs e)
        {
            // This button is enabled only while the settings are valid, so the command runs from
            // here only then.
            _viewModel.StartPairingCommand.Execute(null);
        }

        private void UpdateView()
        {
            var isValid = _viewModel.Settings.IsValid;

            // Checked is set even when the settings are invalid, so the switches show the stored
            // values while disabled. Once handlers are attached, a changed Checked raises
            // CheckedChange, which the handlers ignore because it matches the stored value.
            _callerIdSwitch.Checked = _viewModel.Settings.CallerIdEnabled;
            _lockButtonsSwitch.Checked = _viewModel.Settings.ButtonsLocked;

            // Validity gates every control the same way: invalid settings disable both switches
            // and all four buttons, including start pairing.
            _callerIdSwitch.Enabled = isValid;
            _lockButtonsSwitch.Enabled = isValid;
            _dialingOptionsButton.Enabled = isValid;
            _duringCallOptionsButton.Enabled = isValid;
            _messagesButton.Enabled = isValid;
            _startPairingButton.Enabled = isValid;
        }

        private void RegisterButtons()
        {
            // This must stay in step with UnregisterButtons: each handler added here is removed
            // there, so restarts do not pile up handlers.
            _callerIdSwitch.CheckedChange += OnCallerIdSwitchChange;
            _lockButtonsSwitch.CheckedChange += OnLockButtonsSwitchChange;
            _dialingOptionsButton.Click += OnDialingOptionsButtonClick;
            _duringCallOptionsButton.Click += OnDuringCallOptionsButtonClick;
            _messagesButton.Click += OnMessagesButtonClick;
            _startPairingButton.Click += OnStartPairingButtonClick;
        }

        private void UnregisterButtons()
        {
            _callerIdSwitch.CheckedChange -= OnCallerIdSwitchChange;
            _lockButtonsSwitch.CheckedChange -= OnLockButtonsSwitchChange;
            _dialingOptionsButton.Click -= OnDialingOptionsButtonClick;
            _duringCallOptionsButton.Click -= OnDuringCallOptionsButtonClick;
            _messagesButton.Click -= OnMessagesButtonClick;
            _startPairingButton.Click -= OnStartPairingButtonClick;
        }

        /// <summary>
        /// This runs on every OnStart, so the texts follow the current language. The title goes
        /// through the host activity, which must be an ActivityBase or the cast throws
        /// InvalidCastException. The switches get a label plus their on and off texts.
        /// </summary>
        private void TranslateLabels()
        {
            ((ActivityBase)Activity).SetActivityTitleTranslation(LocalizationKeys.AccessoryConfiguration.Title);

            Resource.Id.AccessoryConfiguration_CallerIdSwitch.TranslateViewText<Switch>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.CallerIdSwitch.Label,
                LocalizationKeys.AccessoryConfiguration.Switch.OnText, LocalizationKeys.AccessoryConfiguration.Switch.OffText);
            Resource.Id.AccessoryConfiguration_ButtonConfigurationLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.ButtonConfiguration);
            Resource.Id.AccessoryConfiguration_DialingOptionsButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.DialingOptions);
            Resource.Id.AccessoryConfiguration_DuringCallOptionsButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.DuringCallOptions);
            Resource.Id.AccessoryConfiguration_MessagesButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.Messages);
            Resource.Id.AccessoryConfiguration_LockButtonsSwitch.TranslateViewText<Switch>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.LockButtons,
                LocalizationKeys.AccessoryConfiguration.Switch.OnText, LocalizationKeys.AccessoryConfiguration.Switch.OffText);
            Resource.Id.AccessoryConfiguration_StartPairingButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessoryConfiguration.StartPairingMode);
        }
    }
}
