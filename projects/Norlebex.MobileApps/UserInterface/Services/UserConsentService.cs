using System;
using Norlebex.MobileApps.AppService;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;
using System.ComponentModel;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// The user consent service
    /// </summary>
    public sealed class UserConsentService : IUserConsentService, ISettingsService<IUserConsentSettings>
    {
        private readonly IAnalyticsGlobalConfiguration _analyticsGlobalConfiguration;
        private readonly IStorage _storage;
        private readonly UserConsentSettings _settings;

        private readonly ICommand _optOutFromAnalyticsCommand;
        private readonly ICommand _optInToAnalyticsCommand;
        private readonly ICommand _acceptPrivacyPolicyCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserConsentService"/> class.
        /// </summary>
        /// <param name="analyticsGlobalConfiguration">The analytics global configuration.</param>
        /// <param name="storage">The storage interface.</param>
        public UserConsentService(IAnalyticsGlobalConfiguration analyticsGlobalConfiguration, IStorage storage)
        {
            _analyticsGlobalConfiguration = Guard.ArgumentNotNull(analyticsGlobalConfiguration, "analyticsGlobalConfiguration");
            _storage = Guard.ArgumentNotNull(storage, "storage");

            // The initial values are read straight from the configuration and storage, so the
            // settings reflect the persisted privacy-policy choice from the start.
            _settings = new UserConsentSettings(_analyticsGlobalConfiguration.OptOut, _storage.RetrieveHasUserAcceptedPrivacyPolicy());
            _optOutFromAnalyticsCommand = new Command(OptOutFromAnalyticsCommandExecute, OptOutFromAnalyticsCommandCanExecute);
            _optInToAnalyticsCommand = new Command(OptInToAnalyticsCommandExecute, OptInToAnalyticsCommandCanExecute);
            _acceptPrivacyPolicyCommand = new Command(AcceptPrivacyPolicyCommandExecute, AcceptPrivacyPolicyCommandCanExecute);

            // Changes of OptOut made elsewhere also reach UpdateSettings; the handler is never
            // removed.
            _analyticsGlobalConfiguration.PropertyChanged += OnAnalyticsGlobalConfigurationPropertyChanged;
        }

        /// <summary>
        /// Gets the OptOutFromAnalytics command
        /// </summary>
        public ICommand OptOutFromAnalyticsCommand
        {
            get { return _optOutFromAnalyticsCommand; }
        }

        /// <summary>
        /// Gets the OptInToAnalytics command
        /// </summary>
        public ICommand OptInToAnalyticsCommand
        {
            get { return _optInToAnalyticsCommand; }
        }

        /// <summary>
        /// Gets the AcceptPrivacyPolicy command
        /// </summary>
        public ICommand AcceptPrivacyPolicyCommand
        {
            get { return _acceptPrivacyPolicyCommand; }
        }

        /// <summary>
        /// Gets the settings
        /// </summary>
        public IUserConsentSettings Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// Occurs when the settings are updated.
        /// </summary>
        public event EventHandler SettingsUpdated;

        private void OptOutFromAnalyticsCommandExecute(object parameter)
        {
            // Setting OptOut may itself raise PropertyChanged and call UpdateSettings; the second
            // call finds nothing changed and raises no event.
            _analyticsGlobalConfiguration.OptOut = true;
            UpdateSettings();
        }

        private bool OptOutFromAnalyticsCommandCanExecute(object parameter)
        {
            return !_analyticsGlobalConfiguration.OptOut;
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
            // Accepting the policy is offered only while the user has not opted out and has not
            // yet accepted it; it reads storage on each call rather than the cached settings.
            return !_analyticsGlobalConfiguration.OptOut && !_storage.RetrieveHasUserAcceptedPrivacyPolicy();
        }

        private void AcceptPrivacyPolicyCommandExecute(object obj)
        {
            // Acceptance is written to storage and never reset here.
            _storage.StoreHasUserAcceptedPrivacyPolicy(true);
            UpdateSettings();
        }

        private void UpdateSettings()
        {
            // SettingsUpdated fires only when at least one value actually differed, so repeated
            // calls with unchanged values stay silent.
            if (_settings.Update(_analyticsGlobalConfiguration.OptOut, _storage.RetrieveHasUserAcceptedPrivacyPolicy()))
            {
                SettingsUpdated.Notify(this, System.EventArgs.Empty);
            }
        }

        private void OnAnalyticsGlobalConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_analyticsGlobalConfiguration.OptOut))
            {
                UpdateSettings();
            }
        }
    }

    /// <summary>
    /// <see cref="IUserConsentSettings"/>
    /// </summary>
    public sealed class UserConsentSettings : ValidatableSettingsBase, IUserConsentSettings
    {
        private bool _optOut;
        private bool _hasUserAcceptedPrivacyPolicy;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserConsentSettings"/> class.
        /// </summary>
        /// <param name="optOut">if set to <c>true</c> the customer has opted out from analytics.</param>
        /// <param name="hasUserAcceptedPrivacyPolicy">if set to <c>true</c> the user has accepted the privacy policy.</param>
        public UserConsentSettings(bool optOut, bool hasUserAcceptedPrivacyPolicy)
        {
            _optOut = optOut;
            _hasUserAcceptedPrivacyPolicy = hasUserAcceptedPrivacyPolicy;
            // Settings are marked valid at creation, since both values are known from the start.
            UpdateIsValid(true);
        }

        /// <summary>
        /// Gets a value indicating whether the customer opted out from analytics.
        /// </summary>
        public bool OptOut
        {
            get { return _optOut; }
        }

        /// <summary>
        /// Gets a value indicating whether the user has accepted the privacy policy.
        /// </summary>
        public bool HasUserAcceptedPrivacyPolicy
        {
            get { return _hasUserAcceptedPrivacyPolicy; }
        }

        /// <summary>
        /// Updates the specified values.
        /// </summary>
        /// <param name="optOut">if set to <c>true</c> the customer has opted out from analytics.</param>
        /// <param name="hasUserAcceptedPrivacyPolicy">if set to <c>true</c> the user has accepted the privacy policy.</param>
        /// <returns><c>true</c> when a value has changed, otherwise <c>false</c>.</returns>
        public bool Update(bool optOut, bool hasUserAcceptedPrivacyPolicy)
        {
            bool changed = false;
            // The non-short-circuiting |= makes sure both fields are updated and notified even
            // when the first has already changed.
            changed |= ChangeAndNotify(ref _optOut, optOut, "OptOut");
            changed |= ChangeAndNotify(ref _hasUserAcceptedPrivacyPolicy, hasUserAcceptedPrivacyPolicy, "HasUserAcceptedPrivacyPolicy");
            return changed;
        }
    }
}
