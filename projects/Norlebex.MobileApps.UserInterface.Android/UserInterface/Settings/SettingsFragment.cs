/*
 * Shows the main settings menu: four buttons that each launch a settings activity, a switch for
 * the easy interface, and a version line. Views are looked up once in OnCreateView. OnStart starts
 * the view model, translates all text, shows the stored mode on the switch and only then attaches
 * the handlers; OnStop stops the view model and detaches them. The switch writes its state back
 * through one of two view model commands.
 */
using System;
using System.Globalization;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration;
using Norlebex.MobileApps.UserInterface.Settings.AccessoryConnectivity;
using Norlebex.MobileApps.UserInterface.Settings.AppSettings;
using Norlebex.MobileApps.UserInterface.Settings.Help;

namespace Norlebex.MobileApps.UserInterface.Settings
{
    /// <summary>
    /// Settings menu: opens connection status, streamer settings, app settings and help, and switches the easy
    /// (standard) interface on and off.
    /// </summary>
    public sealed class SettingsFragment : Fragment
    {
        /// <summary>
        /// Kept from OnCreateView so the handlers attached in OnStart can be detached in OnStop. A
        /// view missing from the layout makes RegisterButtons throw.
        /// </summary>
        private Button _connectionStatusButton;
        private Button _accessoryConfigurationButton;
        private Button _appSettingsButton;
        private Button _helpButton;
        private Switch _easyInterfaceSwitch;

        /// <summary>
        /// Resolved when the fragment is created. It provides the mode flag, both mode commands,
        /// the version numbers and the translation manager.
        /// </summary>
        private readonly SettingsViewModel _viewModel = CompositionRoot.Container.Resolve<SettingsViewModel>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.Settings, container, false);

            _connectionStatusButton = view.FindViewById<Button>(Resource.Id.Settings_ConnectionStatusButton);
            _accessoryConfigurationButton = view.FindViewById<Button>(Resource.Id.Settings_AccessoryConfigurationButton);
            _appSettingsButton = view.FindViewById<Button>(Resource.Id.Settings_AppSettingsButton);
            _helpButton = view.FindViewById<Button>(Resource.Id.Settings_HelpButton);
            _easyInterfaceSwitch = view.FindViewById<Switch>(Resource.Id.Settings_EasyInterfaceSwitch);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // Started before TranslateLabels and the read of the mode flag, which both use its
            // values.
            _viewModel.Start();

            TranslateLabels();
            // Set before the handlers are attached, so showing the stored mode executes no command.
            _easyInterfaceSwitch.Checked = !_viewModel.IsRemoteControlAdvancedModeEnabled;

            RegisterButtons();
        }

        public override void OnStop()
        {
            base.OnStop();

            _viewModel.Stop();

            // Detaching on every stop pairs with RegisterButtons, so handlers never stack over
            // stop-start cycles.
            UnregisterButtons();
        }

        private void OnConnectionStatusButtonClick(object sender, EventArgs e)
        {
            // Each menu button only starts its activity by type; nothing is passed to it.
            Activity.StartActivity(typeof(AccessoryConnectivityActivity));
        }

        private void OnAccessoryConfigurationButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(AccessoryConfigurationActivity));
        }

        private void OnAppSettingsButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(AppSettingsActivity));
        }

        private void OnHelpButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(HelpActivity));
        }

        /// <summary>
        /// Reads Checked rather than the event arguments. Checked means the easy (standard)
        /// interface, so turning the switch on runs the standard-mode command and turning it off
        /// runs the advanced-mode command. This is the inverse of how OnStart maps the flag onto
        /// the switch.
        /// </summary>
        private void OnEasyInterfaceSwitchChange(object sender, EventArgs e)
        {
            if (_easyInterfaceSwitch.Checked)
            {
                _viewModel.SetRemoteControlStandardModeCommand.Execute(null);
            }
            else
            {
                _viewModel.SetRemoteControlAdvancedModeCommand.Execute(null);
            }
        }

        private void RegisterButtons()
        {
            _connectionStatusButton.Click += OnConnectionStatusButtonClick;
            _accessoryConfigurationButton.Click += OnAccessoryConfigurationButtonClick;
            _appSettingsButton.Click += OnAppSettingsButtonClick;
            _helpButton.Click += OnHelpButtonClick;
            // CheckedChange fires on any later change to Checked while attached, including changes
            // made in code.
            _easyInterfaceSwitch.CheckedChange += OnEasyInterfaceSwitchChange;
        }

        private void UnregisterButtons()
        {
            _connectionStatusButton.Click -= OnConnectionStatusButtonClick;
            _accessoryConfigurationButton.Click -= OnAccessoryConfigurationButtonClick;
            _appSettingsButton.Click -= OnAppSettingsButtonClick;
            _helpButton.Click -= OnHelpButtonClick;
            _easyInterfaceSwitch.CheckedChange -= OnEasyInterfaceSwitchChange;
        }

        /// <summary>
        /// Runs on every start, so labels follow the current language. The cast requires the host
        /// to derive from ActivityBase.
        /// </summary>
        private void TranslateLabels()
        {
            ((ActivityBase)Activity).SetActivityTitleTranslation(LocalizationKeys.Settings.Title);

            Resource.Id.Settings_ConfigurationLabel.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Settings.Configuration);
            Resource.Id.Settings_ConnectionStatusButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Settings.ConnectionStatus);
            Resource.Id.Settings_AccessoryConfigurationButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Settings.AccessoryConfiguration);
            Resource.Id.Settings_AppSettingsButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Settings.AppSettings);
            Resource.Id.Settings_HelpButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Settings.Help);
            Resource.Id.Settings_EasyInterfaceTitle.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Settings.EasyInterface.Title);
            Resource.Id.Settings_EasyInterfaceDescription.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Settings.EasyInterface.Description);
            // The switch gets no caption key, only its On and Off keys.
            Resource.Id.Settings_EasyInterfaceSwitch.TranslateViewText<Switch>(this, _viewModel.TranslationManager, null,
                LocalizationKeys.Settings.EasyInterfaceSwitch.On, LocalizationKeys.Settings.EasyInterfaceSwitch.Off);

            // Builds the version from the three numbers with the invariant culture, so 2, 1 and 0
            // give 2.1.0 whatever the phone's locale.
            var version = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", _viewModel.AppVersionSettings.MajorVersion,
                _viewModel.AppVersionSettings.MinorVersion, _viewModel.AppVersionSettings.PatchVersion);
            // The translated version string is used as a format with the version at {0}. For a
            // translation of "Version {0}", the label reads "Version 2.1.0".
            View.FindViewById<TextView>(Resource.Id.Settings_VersionLabel).Text =
                string.Format(CultureInfo.InvariantCulture, _viewModel.TranslationManager.Translate(LocalizationKeys.Settings.VersionString), version);
        }
    }
}
