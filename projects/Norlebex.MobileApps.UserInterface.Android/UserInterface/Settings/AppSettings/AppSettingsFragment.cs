/*
 * Settings screen for starting pairing, reopening the introduction, choosing a language and
 * switching demo mode. Views are looked up in OnCreateView. Each OnStart starts the view model,
 * translates labels and copies current state into the controls; only after that does it subscribe
 * to control and view-model events. OnStop stops the view model and removes the same handlers.
 * Control events become activity launches or demo-mode commands, and view-model change events come
 * back through RunOnUIThreadIfAttached to refresh the switch and the language button.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Introduction;
using Norlebex.MobileApps.UserInterface.PairingWorkflow;
using Norlebex.MobileApps.UserInterface.Settings.AppSettings.Language;
using Norlebex.MobileApps.UserInterface.Extensions;

namespace Norlebex.MobileApps.UserInterface.Settings.AppSettings
{
    public sealed class AppSettingsFragment : Fragment
    {
        private Button _pairStreamerButton;
        private Button _viewIntroductionButton;
        private Switch _demoModeSwitch;
        private Button _languageButton;

        /// <summary>
        /// Resolved from the container when the fragment object is constructed, so one view model
        /// instance serves every start/stop cycle of this fragment.
        /// </summary>
        private readonly AppSettingsViewModel _viewModel = CompositionRoot.Container.Resolve<AppSettingsViewModel>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            var view = inflater.Inflate(Resource.Layout.Settings_AppSettings, container, false);

            // These four fields are set only here, so the register, unregister and update methods
            // depend on OnCreateView having run before OnStart.
            _pairStreamerButton = view.FindViewById<Button>(Resource.Id.AppSettings_PairStreamerButton);
            _viewIntroductionButton = view.FindViewById<Button>(Resource.Id.AppSettings_IntroductionButton);
            _demoModeSwitch = view.FindViewById<Switch>(Resource.Id.AppSettings_DemoModeSwitch);
            _languageButton = view.FindViewById<Button>(Resource.Id.AppSettings_LanguageButton);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // Started before anything below reads DemoModeSettings, the two commands or
            // TranslationManager.
            _viewModel.Start();

            TranslateLabels();
            // Initial values are written before any handler is attached. Setting the switch's
            // Checked property here therefore does not raise CheckedChange into
            // OnDemoModeSwitchChange and execute a demo-mode command.
            SetInitialValues();

            RegisterButtons();
            RegisterViewModelEvents();
        }

        public override void OnStop()
        {
            base.OnStop();

            _viewModel.Stop();

            // Removes exactly the handlers added in OnStart, so the next start does not subscribe
            // them a second time.
            UnregisterButtons();
            UnregisterViewModelEvents();
        }

        private void OnStartPairingWorkflowButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(PairingIntroductionActivity));
        }

        private void OnViewIntroductionButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(IntroductionActivity));
        }

        /// <summary>
        /// Reads the switch after the change: checked runs EnableDemoModeCommand and unchecked runs
        /// DisableDemoModeCommand, both with a null parameter.
        /// </summary>
        private void OnDemoModeSwitchChange(object sender, EventArgs e)
        {
            if (_demoModeSwitch.Checked)
            {
                _viewModel.EnableDemoModeCommand.Execute(null);
            }
            else
            {
                _viewModel.DisableDemoModeCommand.Execute(null);
            }
        }

        private void OnDemoModeSettingsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change on DemoModeSettings re-reads IsDemoEnabled; the property name in
            // e is not checked.
            this.RunOnUIThreadIfAttached(UpdateDemoModeSwitchCheckedState);
        }

        private void OnDemoModeCanExecuteChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateDemoModeSwitchEnabledState);
        }

        private void OnLanguageButtonClick(object sender, EventArgs e)
        {
            Activity.StartActivity(typeof(LanguageSettingsActivity));
        }

        private void SetInitialValues()
        {
            UpdateDemoModeSwitchCheckedState();
            UpdateDemoModeSwitchEnabledState();
            UpdateLanguageButtonText();
        }

        private void UpdateDemoModeSwitchCheckedState()
        {
            _demoModeSwitch.Checked = _viewModel.DemoModeSettings.IsDemoEnabled;
        }

        /// <summary>
        /// The switch is disabled only when both commands report false. For example, Enable false
        /// and Disable true still leaves it enabled.
        /// </summary>
        private void UpdateDemoModeSwitchEnabledState()
        {
            _demoModeSwitch.Enabled = (_viewModel.DisableDemoModeCommand.CanExecute(null)) ||
                                      (_viewModel.EnableDemoModeCommand.CanExecute(null));
        }

        private void RegisterButtons()
        {
            _pairStreamerButton.Click += OnStartPairingWorkflowButtonClick;
            _viewIntroductionButton.Click += OnViewIntroductionButtonClick;
            _demoModeSwitch.CheckedChange += OnDemoModeSwitchChange;
            _languageButton.Click += OnLanguageButtonClick;
        }

        private void UnregisterButtons()
        {
            _pairStreamerButton.Click -= OnStartPairingWorkflowButtonClick;
            _viewIntroductionButton.Click -= OnViewIntroductionButtonClick;
            _demoModeSwitch.CheckedChange -= OnDemoModeSwitchChange;
            _languageButton.Click -= OnLanguageButtonClick;
        }

        private void RegisterViewModelEvents()
        {
            _viewModel.DemoModeSettings.PropertyChanged += OnDemoModeSettingsPropertyChanged;
            // One handler serves both commands' CanExecuteChanged, because
            // UpdateDemoModeSwitchEnabledState checks both commands whichever one fired.
            _viewModel.EnableDemoModeCommand.CanExecuteChanged += OnDemoModeCanExecuteChanged;
            _viewModel.DisableDemoModeCommand.CanExecuteChanged += OnDemoModeCanExecuteChanged;
            _viewModel.TranslationManager.LanguageChanged += OnTranslationManagerLanguageChanged;
        }

        private void UnregisterViewModelEvents()
        {
            _viewModel.DemoModeSettings.PropertyChanged -= OnDemoModeSettingsPropertyChanged;
            _viewModel.EnableDemoModeCommand.CanExecuteChanged -= OnDemoModeCanExecuteChanged;
            _viewModel.DisableDemoModeCommand.CanExecuteChanged -= OnDemoModeCanExecuteChanged;
            _viewModel.TranslationManager.LanguageChanged -= OnTranslationManagerLanguageChanged;
        }

        private void UpdateLanguageButtonText()
        {
            // Reads the current language's DisplayName fresh from TranslationManager on every
            // call.
            _languageButton.Text = _viewModel.TranslationManager.Language.DisplayName;
        }

        private void OnTranslationManagerLanguageChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(UpdateLanguageButtonText);
        }

        /// <summary>
        /// Sets the activity title and each label's text from localization keys. Activity is cast
        /// to ActivityBase, so a host activity not derived from ActivityBase causes an
        /// InvalidCastException here.
        /// </summary>
        private void TranslateLabels()
        {
            ((ActivityBase)Activity).SetActivityTitleTranslation(LocalizationKeys.AppSettings.Title);

            Resource.Id.AppSettings_LanguageTitle.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AppSettings.Language);
            Resource.Id.AppSettings_PairStreamerButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AppSettings.PairStreamer);
            Resource.Id.AppSettings_IntroductionButton.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AppSettings.ViewIntroduction);
            Resource.Id.AppSettings_DemoModeDescriptionTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AppSettings.DemoMode.Description);
            // The demo-mode switch gets three keys: its title plus its on and off texts.
            Resource.Id.AppSettings_DemoModeSwitch.TranslateViewText<TextView>(this, _viewModel.TranslationManager,
                LocalizationKeys.AppSettings.DemoMode.Title,
                LocalizationKeys.AppSettings.DemoModeSwitch.On,
                LocalizationKeys.AppSettings.DemoModeSwitch.Off);
        }
    }
}
