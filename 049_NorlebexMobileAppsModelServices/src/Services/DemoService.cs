namespace Norlebex.MobileApps.ModelServices.Services
{
    using System;
    using System.Linq;
    using Norlebex.MobileApps.CommunicationProvider;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.Core.Presentation.Commands;
    using Norlebex.MobileApps.ModelServices.Analytics;

    /// <summary>
    /// This service handles the logic needed for the demo mode.
    /// </summary>
    public sealed class DemoService : IDemoService
    {
        private readonly ICommunicationProviderManager _communicationProviderManager;

        private readonly DemoSettings _demoSettings;

        private readonly Command _enabledDemoCommand;

        private readonly Command _disableDemoCommand;

        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        /// <summary>
        /// Remembers the provider that was active before demo mode, so disabling demo can switch
        /// back to it. Null until demo is first enabled through this service.
        /// </summary>
        private CommunicationProviderType? _previousNonDemoProviderType;

        /// <summary>
        /// Initializes a new instance of the <see cref="DemoService"/> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        /// <param name="analyticsLogger">The analytics logger.</param>
        public DemoService(ICommunicationProviderManager communicationProviderManager, IDefaultAnalyticsLogger analyticsLogger)
        {
            _communicationProviderManager = Guard.ArgumentNotNull(communicationProviderManager, "communicationProviderManager");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
            _enabledDemoCommand = new Command(EnableDemoCommandExecute, EnableDemoCommandCanExecute);
            _disableDemoCommand = new Command(DisableDemoCommandExecute, DisableDemoCommandCanExecute);

            // Validity is fixed at construction: demo counts as valid only if a demo provider is
            // among the available providers at this point.
            _demoSettings = CreateSettings();
            // Syncs the enabled flag with whatever provider is already active, so starting while
            // demo is active reports demo as enabled.
            UpdateSettings();

            // Registered after the settings exist, because the handler calls UpdateSettings, which
            // reads _demoSettings.
            RegisterForEvents();
        }

        /// <summary>
        /// Occurs when the settings have been updated.
        /// </summary>
        public event EventHandler SettingsUpdated;

        /// <summary>
        /// Gets the settings.
        /// </summary>
        public IDemoSettings Settings
        {
            get { return _demoSettings; }
        }

        /// <summary>
        /// Gets the enabling demo command.
        /// </summary>
        public ICommand EnableDemoCommand
        {
            get { return _enabledDemoCommand; }
        }

        /// <summary>
        /// Gets the disable demo command.
        /// </summary>
        public ICommand DisableDemoCommand
        {
            get { return _disableDemoCommand; }
        }

        private void OnActiveProviderChanged(object sender, EventArgs e)
        {
            // the active provider has been changed
            UpdateSettings();
        }

        private void RegisterForEvents()
        {
            // Register for "ActiveProviderChanged" events
            _communicationProviderManager.ActiveProviderChanged += OnActiveProviderChanged;
        }

        private void EnableDemoCommandExecute(object parameter)
        {
            // Assumes an active provider is always set; a null ActiveProvider would throw here.
            var currentProviderType = _communicationProviderManager.ActiveProvider.ProviderType;
            if (currentProviderType == CommunicationProviderType.Demo)
            {
                // demo provider currently activated, nothing to enable
                return;
            }

            // Logged only when the switch really happens; the early return above keeps repeated
            // enables out of analytics.
            LogEvent(AnalyticEventLabel.Enable);

            // save the current provider type
            _previousNonDemoProviderType = currentProviderType;

            // activate the demo provider
            _communicationProviderManager.SetActiveProvider(CommunicationProviderType.Demo);
        }

        private bool EnableDemoCommandCanExecute(object parameter)
        {
            // Both commands depend on IsDemoEnabled, so they are mutually exclusive while the
            // settings are valid, and both are disabled when no demo provider exists.
            return _demoSettings.IsValid && !_demoSettings.IsDemoEnabled;
        }

        private void DisableDemoCommandExecute(object parameter)
        {
            // Null when demo was already active on startup or was enabled elsewhere. In that case
            // the first non-demo available provider is used.
            if (_previousNonDemoProviderType == null)
            {
                // If for some reason the previous provider is not known, choose a default provider.
                _previousNonDemoProviderType = _communicationProviderManager.AvailableProviders
                    .Select(p => p.ProviderType)
                    .FirstOrDefault(p => p != CommunicationProviderType.Demo);
            }

            // Logged before switching, so the disable is recorded even if SetActiveProvider fails.
            LogEvent(AnalyticEventLabel.Disable);

            // activate the previously active provider.
            _communicationProviderManager.SetActiveProvider(_previousNonDemoProviderType.Value);
        }

        private bool DisableDemoCommandCanExecute(object parameter)
        {
            return _demoSettings.IsValid && _demoSettings.IsDemoEnabled;
        }

        private void RaiseCanExecuteChanged()
        {
            ((IRaiseCanExecuteChanged)EnableDemoCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)DisableDemoCommand).RaiseCanExecuteChanged();
        }

        private DemoSettings CreateSettings()
        {
            var isValid = _communicationProviderManager.AvailableProviders.Any(p => p.ProviderType == CommunicationProviderType.Demo);
            return new DemoSettings(isValid);
        }

        private void UpdateSettings()
        {
            var isDemoEnabled = _communicationProviderManager.ActiveProvider.ProviderType == CommunicationProviderType.Demo;
            // Update returns false when the flag is unchanged, which suppresses duplicate events
            // for repeated provider changes.
            if (_demoSettings.Update(isDemoEnabled))
            {
                // settings have changed, notify
                SettingsUpdated.Notify(this, EventArgs.Empty);
                // Only when the flag actually changed, so command state is refreshed once per real
                // transition.
                RaiseCanExecuteChanged();
            }
        }

        private void LogEvent(AnalyticEventLabel label)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.ApplicationSettingAdjustment, AnalyticEventAction.DemoMode, label, null);
        }
    }
}
