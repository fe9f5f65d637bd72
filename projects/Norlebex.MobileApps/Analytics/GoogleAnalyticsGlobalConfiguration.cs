/*
 * Exposes the app-wide analytics settings on top of a core global configuration object. It
 * persists the opt-out choice in storage and spreads the enable flag to every logger type the
 * provider supports. On construction it seeds its values from the parsed configuration; a stored
 * opt-out takes precedence over the configured one, and Enable is derived from that opt-out. Each
 * setter changes the underlying value only when it differs and then raises PropertyChanged for
 * that property. Because OptOut also drives Enable, changing opt-out can raise both notifications.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration;
using Norlebex.MobileApps.AppService;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Analytics
{
    public sealed class GoogleAnalyticsGlobalConfiguration : IAnalyticsGlobalConfiguration, INotifyPropertyChanged
    {
        private readonly Core.Analytics.IGoogleAnalyticsGlobalConfiguration _globalConfiguration;
        private readonly IAnalyticsLoggerProvider _analyticsLoggerProvider;
        private readonly IStorage _storage;
        /// <summary>
        /// Captured once from the parsed configuration, so LogHits never changes after
        /// construction.
        /// </summary>
        private readonly bool _localHits;

        public GoogleAnalyticsGlobalConfiguration(
            Core.Analytics.IGoogleAnalyticsGlobalConfiguration globalConfiguration,
            IGoogleAnalyticsConfigurationProvider analyticsConfigurationProvider,
            IAnalyticsLoggerProvider analyticsLoggerProvider,
            IStorage storage)
        {
            _globalConfiguration = Core.Guard.ArgumentNotNull(globalConfiguration, "globalConfiguration");
            _analyticsLoggerProvider = Core.Guard.ArgumentNotNull(analyticsLoggerProvider, "analyticsLoggerProvider");
            Core.Guard.ArgumentNotNull(analyticsConfigurationProvider, "analyticsConfigurationProvider");
            _storage = Core.Guard.ArgumentNotNull(storage, "storage");

            // Writes the core value directly instead of through the OptOut setter, so construction
            // neither writes storage nor raises OptOut. It must come before Enable, because the
            // Enable setter reads OptOut.
            _globalConfiguration.OptOut = GetOptOutValue(analyticsConfigurationProvider);
            // Goes through the Enable setter, so the loggers are only touched if their combined
            // state differs from the result of the opt-out value.
            Enable = !OptOut;
            // DryRun, DispatchInterval and LogLevel are copied from the parsed configuration into
            // the core object through their setters, which skip values that are already equal.
            DryRun = analyticsConfigurationProvider.GlobalConfiguration.DryRun;
            DispatchInterval = analyticsConfigurationProvider.GlobalConfiguration.DispatchInterval;
            LogLevel = analyticsConfigurationProvider.GlobalConfiguration.LogLevel;
            _localHits = analyticsConfigurationProvider.GlobalConfiguration.LogHits;
        }

        public bool OptOut
        {
            get { return _globalConfiguration.OptOut; }
            set
            {
                // Storage is written when it holds no value or holds a different one, even if the
                // in-memory value already matches. For example, with nothing stored and OptOut
                // already false, setting false stores false and then returns without a
                // notification.
                if (!_storage.HasAnalyticsOptOut() ||
                    (_storage.RetrieveAnalyticsOptOut() != value))
                {
                    _storage.StoreAnalyticsOptOut(value);
                }
                
                if (_globalConfiguration.OptOut == value)
                    return;

                _globalConfiguration.OptOut = value;
                // Opting out makes the Enable setter write false to every logger; opting back in
                // sets them all true.
                Enable = !_globalConfiguration.OptOut;
                PropertyChanged.Notify(this, "OptOut");
            }
        }

        public bool Enable
        {
            get
            {
                // Returns false when no logger types are supported.
                if(!_analyticsLoggerProvider.SupportedLoggerTypes.Any())
                    return false;

                // ORs together the Enable flags of all supported loggers. The non-short-circuit |
                // reads every logger's configuration. For example, flags false and true give true.
                return _analyticsLoggerProvider
                    .SupportedLoggerTypes
                    .Aggregate(
                        false,
                        (anyEnabled, loggerType) =>
                            anyEnabled |
                            _analyticsLoggerProvider.GetAnalyticsLogger(loggerType).Configuration.Enable);
            }
            set
            {
                // The comparison uses the aggregate, so if logger A is enabled and B is not,
                // setting true returns here and B stays disabled.
                if (Enable == value)
                    return;

                foreach (var loggerType in _analyticsLoggerProvider.SupportedLoggerTypes)
                {
                    // While opted out, every logger is written false even when true is requested.
                    // The Enable notification still fires, although Enable keeps reading false.
                    _analyticsLoggerProvider.GetAnalyticsLogger(loggerType).Configuration.Enable = !OptOut && value;
                }

                PropertyChanged.Notify(this, "Enable");
            }
        }

        public bool DryRun
        {
            get { return _globalConfiguration.DryRun; }
            set
            {
                if (_globalConfiguration.DryRun == value)
                    return;

                _globalConfiguration.DryRun = value;
                PropertyChanged.Notify(this, "DryRun");
            }
        }

        public int DispatchInterval
        {
            get { return _globalConfiguration.DispatchInterval; }
            set
            {
                if (_globalConfiguration.DispatchInterval == value)
                    return;

                _globalConfiguration.DispatchInterval = value;
                PropertyChanged.Notify(this, "DispatchInterval");
            }
        }

        public LogLevel LogLevel
        {
            // Translated between the core and app enums one to one by member; a value outside the
            // four known members throws ArgumentOutOfRangeException in either direction.
            get { return ToRcAppLogLevel(_globalConfiguration.LogLevel); }
            set
            {
                // Compares the translated current value, so an unchanged level neither writes nor
                // notifies.
                if (LogLevel == value)
                    return;

                _globalConfiguration.LogLevel = ToCoreLogLevel(value);
                PropertyChanged.Notify(this, "LogLevel");
            }
        }

        public bool LogHits
        {
            get { return _localHits; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A stored choice wins over the configuration file, so a user's opt-out survives restarts.
        /// </summary>
        private bool GetOptOutValue(IGoogleAnalyticsConfigurationProvider analyticsConfigurationProvider)
        {
            if(_storage.HasAnalyticsOptOut())
                return _storage.RetrieveAnalyticsOptOut();

            return analyticsConfigurationProvider.GlobalConfiguration.OptOut;
        }

        private static Core.Analytics.LogLevel ToCoreLogLevel(LogLevel logLevel)
        {
            switch (logLevel)
            {
                case LogLevel.Disabled:
                    return Core.Analytics.LogLevel.Disabled;
                case LogLevel.Minimum:
                    return Core.Analytics.LogLevel.Minimum;
                case LogLevel.Full:
                    return Core.Analytics.LogLevel.Full;
                case LogLevel.Debug:
                    return Core.Analytics.LogLevel.Debug;
                default:
                    throw new ArgumentOutOfRangeException("logLevel");
            }
        }

        private static LogLevel ToRcAppLogLevel(Core.Analytics.LogLevel logLevel)
        {
            switch (logLevel)
            {
                case Core.Analytics.LogLevel.Disabled:
                    return LogLevel.Disabled;
                case Core.Analytics.LogLevel.Minimum:
                    return LogLevel.Minimum;
                case Core.Analytics.LogLevel.Full:
                    return LogLevel.Full;
                case Core.Analytics.LogLevel.Debug:
                    return LogLevel.Debug;
                default:
                    throw new ArgumentOutOfRangeException("logLevel");
            }
        }
    }
}
