/*
 * Holds the last known analytics configuration values. The constructor stores the initial five
 * values and passes true to UpdateIsValid; Update later replaces all five and reports whether any
 * of them changed.
 */
namespace Norlebex.MobileApps.ModelServices.Services
{
    using Common;

    #region Usings



    #endregion

    #region Class

    public sealed class AnalyticsGlobalConfigurationSettings : ValidatableSettingsBase, IAnalyticsGlobalConfigurationSettings
    {
        #region Fields

        private bool _optOut;
        private bool _enable;
        private bool _dryRun;
        private int _dispatchInterval;
        private LogLevel _logLevel;

        #endregion

        #region Constructors

        public AnalyticsGlobalConfigurationSettings(bool optOut, bool enable, bool dryRun, int dispatchInterval, LogLevel logLevel)
        {
            _optOut = optOut;
            _enable = enable;
            _dryRun = dryRun;
            _dispatchInterval = dispatchInterval;
            _logLevel = logLevel;
            // Passing true here means the snapshot counts as valid from creation, which the owning
            // service's CanExecute checks depend on.
            UpdateIsValid(true);
        }

        #endregion

        #region Properties

        public bool OptOut { get { return _optOut; } }

        public bool Enable { get { return _enable; } }

        public bool DryRun { get { return _dryRun; } }

        public int DispatchInterval { get { return _dispatchInterval; } }

        public LogLevel LogLevel { get { return _logLevel; } }

        #endregion

        #region Methods

        public bool Update(bool optOut, bool enable, bool dryRun, int dispatchInterval, LogLevel logLevel)
        {
            bool settingsValueChanged = false;
            // Using |= rather than || makes every ChangeAndNotify call run, so all fields are
            // written even after an earlier one reported a change; the result is true if any call
            // returned true.
            settingsValueChanged |= ChangeAndNotify(ref _optOut, optOut, nameof(OptOut));
            settingsValueChanged |= ChangeAndNotify(ref _enable, enable, nameof(Enable));
            settingsValueChanged |= ChangeAndNotify(ref _dryRun, dryRun, nameof(DryRun));
            settingsValueChanged |= ChangeAndNotify(ref _dispatchInterval, dispatchInterval, nameof(DispatchInterval));
            settingsValueChanged |= ChangeAndNotify(ref _logLevel, logLevel, nameof(LogLevel));
            return settingsValueChanged;
        }


        #endregion
    }

    #endregion
}
