/*
 * Keeps a snapshot of the analytics opt-out flag and the stored privacy-policy acceptance, and
 * offers commands to opt out, opt in and accept the policy. Each command writes to the real
 * source, which is either the global analytics configuration or storage. UpdateSettings then
 * re-reads both sources into the snapshot and raises SettingsUpdated only when Update reports a
 * change. OptOut changes made elsewhere reach the snapshot through the configuration's
 * PropertyChanged subscription.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Norlebex.MobileApps.AppService;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Commands;
using Norlebex.MobileApps.UserInterface.Analytics;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public sealed class UserConsentService : IUserConsentService
    {
        private readonly IAnalyticsGlobalConfiguration _analyticsGlobalConfiguration;
        private readonly IStorage _storage;
        private readonly UserConsentSettings _settings;
        private readonly ICommand _optOutFromAnalyticsCommand;
        private readonly ICommand _optInToAnalyticsCommand;
        private readonly ICommand _acceptPrivacyPolicyCommand;

        public UserConsentService(IAnalyticsGlobalConfiguration analyticsGlobalConfiguration, IStorage storage)
        {
            _analyticsGlobalConfiguration = analyticsGlobalConfiguration.ArgumentNotNull("analyticsGlobalConfiguration");
            _storage = storage.ArgumentNotNull("storage");
            // Seeds the snapshot from the current configuration and storage, so Settings holds
            // real values before any command or event.
            _settings = new UserConsentSettings(_analyticsGlobalConfiguration.OptOut, _storage.RetrieveHasUserAcceptedPrivacyPolicy());
            
            _optOutFromAnalyticsCommand = new Command(OptOutFromAnalyticsCommandExecute, OptOutFromAnalyticsCommandCanExecute);
            _optInToAnalyticsCommand = new Command(OptInToAnalyticsCommandExecute, OptInToAnalyticsCommandCanExecute);
            _acceptPrivacyPolicyCommand = new Command(AcceptPrivacyPolicyCommandExecute, AcceptPrivacyPolicyCommandCanExecute);

            // Subscribed last, after _settings is assigned, because the handler's UpdateSettings
            // call reads it.
            _analyticsGlobalConfiguration.PropertyChanged += OnAnalyticsGlobalConfigurationPropertyChanged;
        }

        public ICommand OptOutFromAnalyticsCommand
        {
            get { return _optOutFromAnalyticsCommand; }
        }

        public ICommand OptInToAnalyticsCommand
        {
            get { return _optInToAnalyticsCommand; }
        }

        public ICommand AcceptPrivacyPolicyCommand
        {
            get { return _acceptPrivacyPolicyCommand; }
        }

        public IUserConsentSettings Settings
        {
            get { return _settings; }
        }

        public event EventHandler SettingsUpdated;

        private void OptOutFromAnalyticsCommandExecute(object parameter)
        {
            _analyticsGlobalConfiguration.OptOut = true;
            UpdateSettings();
        }

        private bool OptOutFromAnalyticsCommandCanExecute(object parameter)
        {
            // Opting out is only offered while analytics is opted in; the opt-in check below is
            // the mirror case.
            return _analyticsGlobalConfiguration.OptOut == false;
        }

        private void OptInToAnalyticsCommandExecute(object parameter)
        {
            _analyticsGlobalConfiguration.OptOut = false;
            UpdateSettings();
        }

        private bool OptInToAnalyticsCommandCanExecute(object parameter)
        {
            return _analyticsGlobalConfiguration.OptOut;
        }

        private bool AcceptPrivacyPolicyCommandCanExecute(object arg)
        {
            // Reads storage on every query; acceptance needs analytics opted in and no earlier
            // acceptance, so once storage holds true it stays unavailable.
            return _analyticsGlobalConfiguration.OptOut == false && _storage.RetrieveHasUserAcceptedPrivacyPolicy() == false;
        }

        private void AcceptPrivacyPolicyCommandExecute(object obj)
        {
            // Nothing in this class observes storage, so the explicit UpdateSettings call is what
            // brings the snapshot and listeners up to date.
            _storage.StoreHasUserAcceptedPrivacyPolicy(true);
            UpdateSettings();
        }

        private void UpdateSettings()
        {
            // Both values are re-read rather than passed in, so the snapshot matches the sources
            // even when a command and a PropertyChanged notification both lead here;
            // SettingsUpdated is raised only when Update returns true.
            if (_settings.Update(_analyticsGlobalConfiguration.OptOut, _storage.RetrieveHasUserAcceptedPrivacyPolicy()))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        private void OnAnalyticsGlobalConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other configuration properties are ignored; only OptOut feeds the snapshot.
            if (e.PropertyName == nameof(IAnalyticsGlobalConfiguration.OptOut))
            {
                UpdateSettings();
            }
        }
    }
}
