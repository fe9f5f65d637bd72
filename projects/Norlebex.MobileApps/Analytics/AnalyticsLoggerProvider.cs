/*
 * Hands out analytics loggers by logger type from a set injected at construction, and rejects the
 * set at startup if two loggers share a type. A lookup for a type that has no injected logger gets
 * an inert null logger instead of null. These null loggers are cached per type, so repeated
 * lookups for the same missing type return the same instance. The null logger also serves as its
 * own configuration: it reports disabled, zero and empty values and ignores every write, so
 * callers can toggle it without checking whether a real logger exists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Norlebex.MobileApps.Core.Analytics;

namespace Norlebex.MobileApps.Analytics
{
    public sealed class AnalyticsLoggerProvider : IAnalyticsLoggerProvider
    {
        /// <summary>
        /// Kept as the given sequence and enumerated again on every SupportedLoggerTypes and
        /// GetAnalyticsLogger call, so a lazy sequence is re-evaluated each time.
        /// </summary>
        private readonly IEnumerable<IAnalyticsLogger> _loggers;
        /// <summary>
        /// Cache of null loggers for types with no injected logger, filled on first request for
        /// each type.
        /// </summary>
        private readonly Dictionary<AnalyticLoggerType, IAnalyticsLogger> _nullAnalyticsLoggers = new Dictionary<AnalyticLoggerType, IAnalyticsLogger>();

        public AnalyticsLoggerProvider(IEnumerable<IAnalyticsLogger> loggers)
        {
            _loggers = Core.Guard.ArgumentNotNull(loggers, "loggers");
            // Runs at construction so duplicate types fail immediately rather than at lookup time.
            EnsureUniqueLoggerTypes(loggers);
        }

        public IEnumerable<AnalyticLoggerType> SupportedLoggerTypes
        {
            get { return _loggers.Select(l => l.Type); }
        }

        public IAnalyticsLogger GetAnalyticsLogger(AnalyticLoggerType type)
        {
            // The constructor has already ruled out duplicate types, so the first match is the
            // only match.
            var logger = _loggers.FirstOrDefault(l => l.Type == type);
            if (logger != null)
                return logger;

            return GetNullAnalyticsLogger(type);
        }

        /// <summary>
        /// Groups the loggers by type and throws for the first group with more than one member. For
        /// example, two loggers that both report Default throw an error that names Default; an
        /// empty set passes.
        /// </summary>
        private void EnsureUniqueLoggerTypes(IEnumerable<IAnalyticsLogger> loggers)
        {
            var duplicateGroup = loggers
                .GroupBy(l => l.Type)
                .FirstOrDefault(g => g.Count() > 1);

            if (duplicateGroup != null)
            {
                throw new InvalidOperationException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Detected more than logger of type '{0}', each logger must have a unique type.",
                        duplicateGroup.Key));
            }
        }

        /// <summary>
        /// Creates the null logger for a type once and then returns the cached instance, so callers
        /// that compare or subscribe to it see the same object.
        /// </summary>
        private IAnalyticsLogger GetNullAnalyticsLogger(AnalyticLoggerType type)
        {
            if(!_nullAnalyticsLoggers.ContainsKey(type))
            {
                _nullAnalyticsLoggers[type] = new NullAnalyticsLogger(type);
            }

            return _nullAnalyticsLoggers[type];
        }

        /// <summary>
        /// Inert logger: every log call is a no-op, IsValid is false, and its configuration is the
        /// object itself.
        /// </summary>
        private sealed class NullAnalyticsLogger : IAnalyticsLogger, IAnalyticsLoggerConfiguration, System.ComponentModel.INotifyPropertyChanged
        {
            private readonly AnalyticLoggerType _type;

            public NullAnalyticsLogger(AnalyticLoggerType type)
            {
                // The guard result is used to initialize the type, so construction fails for a
                // type value the guard rejects.
                _type = Core.Guard.ArgumentIsDefined(type, "type");
            }

            public bool IsValid
            {
                get { return false; }
            }

            public AnalyticLoggerType Type
            {
                get { return _type; }
            }

            public IAnalyticsLoggerConfiguration Configuration
            {
                // Returning itself lets the configuration members below answer reads and swallow
                // writes for this logger.
                get { return this; }
            }

            public void StartNewSession() { }

            public void LogScreen(string screenName, IReadOnlyDictionary<uint, string> customDimensions = null) { }
            
            public void LogEvent(
                string category,
                string action,
                string label,
                long value,
                IReadOnlyDictionary<uint, string> customDimensions = null) { }
            
            public void LogTiming(
                string category, 
                string name,
                string label, 
                long value,
                IReadOnlyDictionary<uint, string> customDimensions = null) { }
            
            public void LogException(
                string description, 
                Exception exception,
                IReadOnlyDictionary<uint, string> customDimensions = null) { }

            public void LogFatalException(
                string description, 
                Exception exception,
                IReadOnlyDictionary<uint, string> customDimensions = null) { }

            /// <summary>
            /// Initialized with an empty delegate so the event is never null; this class never
            /// raises it.
            /// </summary>
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = delegate { };

            /// <summary>
            /// The setter discards the value, so Enable always reads false; a global enable loop
            /// that sets it has no effect on the result.
            /// </summary>
            public bool Enable
            {
                get { return false; }
                set { }
            }

            public long SessionTimeout
            {
                get { return 0; }
                set { }
            }

            public string Language
            {
                get { return string.Empty; }
                set { }
            }

            public bool DispatchLocalHits
            {
                get { return false; }
                set { }
            }
        }
    }
}
