/*
 * Exposes the global analytics configuration as UI-bindable commands plus a read-only settings
 * snapshot. Each command's execute action only writes one property on the injected
 * IAnalyticsGlobalConfiguration and never touches the snapshot directly. Instead the
 * configuration's PropertyChanged event drives UpdateSettings, which copies all five values into
 * the snapshot and raises SettingsUpdated if any changed. The CanExecute checks read the snapshot,
 * so they reflect the configuration as of the last handled change notification.
 */
namespace Norlebex.MobileApps.ModelServices.Services
{
    using System;
    using System.ComponentModel;
    using Analytics;
    using Common;
    using Core;
    using Core.Common.Events;
    using Norlebex.MobileApps.UserInterface.Common;

    #region Usings



    #endregion

    #region Class

    public sealed class AnalyticsGlobalConfigurationService : IAnalyticsGlobalConfigurationService
    {
        #region Fields

        /// <summary>
        /// Source of the analytics values; it must also implement INotifyPropertyChanged, because
        /// the constructor casts it to that interface and the cast throws InvalidCastException
        /// otherwise.
        /// </summary>
        private readonly IAnalyticsGlobalConfiguration _analyticsGlobalConfiguration;
        /// <summary>
        /// Snapshot of the five configuration values that the CanExecute checks read; after
        /// construction only UpdateSettings changes it.
        /// </summary>
        private readonly AnalyticsGlobalConfigurationSettings _settings;
        private readonly ICommand _optOutFromAnalyticsCommand;
        private readonly ICommand _optInToAnalyticsCommand;
        private readonly ICommand _enableDryRunCommand;
        private readonly ICommand _disableDryRunCommand;
        private readonly ICommand<int> _setDispatchIntervalCommand;
        private readonly ICommand<LogLevel> _setLogLevelCommand;
        private readonly Command _enableLoggerCommand;
        private readonly Command _disableLoggerCommand;

        #endregion

        #region Constructors
        public AnalyticsGlobalConfigurationService(IAnalyticsGlobalConfiguration analyticsGlobalConfiguration)
        {
            _analyticsGlobalConfiguration = Guard.ArgumentNotNull(analyticsGlobalConfiguration, "analyticsGlobalConfiguration");
            // The snapshot is seeded before the commands are built and before the subscription, so
            // every CanExecute check has values to read from the start.
            _settings = new AnalyticsGlobalConfigurationSettings(_analyticsGlobalConfiguration.OptOut, _analyticsGlobalConfiguration.Enable, _analyticsGlobalConfiguration.DryRun, _analyticsGlobalConfiguration.DispatchInterval, _analyticsGlobalConfiguration.LogLevel);
            _optOutFromAnalyticsCommand = new Command(OptOutFromAnalyticsCommandExecute, OptOutFromAnalyticsCommandCanExecute);
            _optInToAnalyticsCommand = new Command(OptInToAnalyticsCommandExecute, OptInToFromAnalyticsCommandCanExecute);
            _enableLoggerCommand = new Command(EnableLoggerCommandExecute, EnableLoggerCommandCanExecute);
            _disableLoggerCommand = new Command(DisableLoggerCommandExecute, DisableLoggerCommandCanExecute);
            _enableDryRunCommand = new Command(EnableDryRunCommandExecute, EnableDryRunCommandCanExecute);
            _disableDryRunCommand = new Command(DisableDryRunCommandExecute, DisableDryRunCommandCanExecute);
            _setDispatchIntervalCommand = new Command<int>(SetDispatchIntervalCommandExecute, SetDispatchIntervalCommandCanExecute);
            _setLogLevelCommand = new Command<LogLevel>(SetLogLevelCommandExecute, SetLogLevelCommandCanExecute);

            ((INotifyPropertyChanged)_analyticsGlobalConfiguration).PropertyChanged += OnAnalyticsGlobalConfigurationPropertyChanged;
        }

        #endregion

        #region Properties

        public ICommand OptOutFromAnalyticsCommand { get { return _optOutFromAnalyticsCommand; } }

        public ICommand OptInToAnalyticsCommand { get { return _optInToAnalyticsCommand; } }

        public ICommand EnableLoggerCommand { get { return _enableLoggerCommand; } }

        public ICommand DisableLoggerCommand { get { return _disableLoggerCommand; } }

        public ICommand EnableDryRunCommand { get { return _enableDryRunCommand; } }

        public ICommand DisableDryRunCommand { get { return _disableDryRunCommand; } }

        public ICommand<int> SetDispatchIntervalCommand { get { return _setDispatchIntervalCommand; } }

        public ICommand<LogLevel> SetLogLevelCommand { get { return _setLogLevelCommand; } }

        public IAnalyticsGlobalConfigurationSettings Settings
        {
            get { return _settings; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised only when UpdateSettings finds at least one snapshot value changed, not for every
        /// configuration notification.
        /// </summary>
        public event EventHandler SettingsUpdated;

        #endregion

        #region Methods

        /// <summary>
        /// Writes the configuration only; the snapshot follows only if the configuration then
        /// raises PropertyChanged for OptOut.
        /// </summary>
        private void OptOutFromAnalyticsCommandExecute(object parameter)
        {
            _analyticsGlobalConfiguration.OptOut = true;
        }

        /// <summary>
        /// Offered only while the snapshot is valid and analytics is not yet opted out; the opt-in
        /// check uses the opposite OptOut condition, so at most one of the pair is executable.
        /// </summary>
        private bool OptOutFromAnalyticsCommandCanExecute(object parameter)
        {
            return _settings.IsValid && !Settings.OptOut;
        }

        private void OptInToAnalyticsCommandExecute(object parameter)
        {
            _analyticsGlobalConfiguration.OptOut = false;
        }

        private bool OptInToFromAnalyticsCommandCanExecute(object parameter)
        {
            return _settings.IsValid && Settings.OptOut;
        }

        private void EnableLoggerCommandExecute(object obj)
        {
            _analyticsGlobalConfiguration.Enable = true;
        }

        /// <summary>
        /// Same paired pattern as opt-out: enable is offered when the snapshot says disabled,
        /// disable when it says enabled.
        /// </summary>
        private bool EnableLoggerCommandCanExecute(object arg)
        {
            return _settings.IsValid && !_settings.Enable;
        }

        private void DisableLoggerCommandExecute(object obj)
        {
            _analyticsGlobalConfiguration.Enable = false;
        }

        private bool DisableLoggerCommandCanExecute(object arg)
        {
            return _settings.IsValid && _settings.Enable;
        }

        private void EnableDryRunCommandExecute(object obj)
        {
            _analyticsGlobalConfiguration.DryRun = true;
        }

        private bool EnableDryRunCommandCanExecute(object arg)
        {
            return _settings.IsValid && !Settings.DryRun;
        }

        private void DisableDryRunCommandExecute(object obj)
        {
            _analyticsGlobalConfiguration.DryRun = false;
        }

        private bool DisableDryRunCommandCanExecute(object arg)
        {
            return _settings.IsValid && Settings.DryRun;
        }

        /// <summary>
        /// Passes the interval through unchanged; no range check happens here, and the matching
        /// CanExecute ignores the argument and only requires a valid snapshot.
        /// </summary>
        private void SetDispatchIntervalCommandExecute(int dispatchInterval)
        {
            _analyticsGlobalConfiguration.DispatchInterval = dispatchInterval;
        }

        private bool SetDispatchIntervalCommandCanExecute(int arg)
        {
            return _settings.IsValid;
        }

        /// <summary>
        /// As with the interval, any LogLevel value is forwarded, and the CanExecute check looks
        /// only at IsValid.
        /// </summary>
        private void SetLogLevelCommandExecute(LogLevel logLevel)
        {
            _analyticsGlobalConfiguration.LogLevel = logLevel;
        }

        private bool SetLogLevelCommandCanExecute(LogLevel logLevel)
        {
            return _settings.IsValid;
        }

        private void OnAnalyticsGlobalConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Filters change notifications by property name so unrelated properties do not trigger
            // a refresh; any listed name rereads all five values, not just the one that changed.
            switch (e.PropertyName)
            {
                case nameof(IAnalyticsGlobalConfiguration.OptOut):
                case "EnableLogger":
                case nameof(IAnalyticsGlobalConfiguration.Enable):
                case nameof(IAnalyticsGlobalConfiguration.DryRun):
                case nameof(IAnalyticsGlobalConfiguration.DispatchInterval):
                case nameof(IAnalyticsGlobalConfiguration.LogLevel):
                    UpdateSettings();
                    break;
            }
        }

        private void UpdateSettings()
        {
            // Update is given every current value at once; its boolean result decides whether
            // listeners hear about it, so a notification that changes nothing raises no
            // SettingsUpdated.
            if (_settings.Update(_analyticsGlobalConfiguration.OptOut, _analyticsGlobalConfiguration.Enable, _analyticsGlobalConfiguration.DryRun, _analyticsGlobalConfiguration.DispatchInterval, _analyticsGlobalConfiguration.LogLevel))
            {
                SettingsUpdated.Notify(this, System.EventArgs.Empty);
            }
        }

        #endregion
    }

    #endregion
}
