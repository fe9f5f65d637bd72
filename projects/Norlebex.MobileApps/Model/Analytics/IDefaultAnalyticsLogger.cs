using System;
using System.Collections.Generic;
using Norlebex.MobileApps.Core.Analytics;

namespace Norlebex.MobileApps.Model.Analytics
{
    /// <summary>
    /// Defines an analytics logger interface offering common analytics parameters and default values
    /// </summary>
    public interface IDefaultAnalyticsLogger
    {
        /// <summary>
        /// Indicates that the current user wants to be measured (true) or not (false). If false, no data is transmitted at all.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Log an event with associated analytic event category, action and label. If not specified, custom dimension values default to Unavailable.
        /// </summary>
        /// <param name="category">Analytic event category</param>
        /// <param name="action">Analytic event action</param>
        /// <param name="label">Analytic event label</param>
        /// <param name="customDimensions">Mapping from custom dimension index number (uint) to custom dimension value (string)</param>
        void LogEvent(AnalyticEventCategory category, AnalyticEventAction action, AnalyticEventLabel label, IReadOnlyDictionary<uint, string> customDimensions = null);

        /// <summary>
        /// Log timing with associated analytic event category, name, label, value and custom dimensions. If not specified, custom dimension values default to Unavailable.
        /// </summary>
        /// <param name="category">Analytic event category</param>
        /// <param name="name">Analytic event name</param>
        /// <param name="label">Analytic event label</param>
        /// <param name="value">Value in milliseconds</param>
        /// <param name="customDimensions">Mapping from custom dimension index number (uint) to custom dimension value (string)</param>
        void LogTiming(AnalyticEventCategory category, AnalyticEventAction name, AnalyticEventLabel label, long value, IReadOnlyDictionary<uint, string> customDimensions = null);

        /// <summary>
        /// Log an exception description and exception
        /// </summary>
        /// <param name="description">Description which should be taken into account, unless null or empty; e.g. method names</param>
        /// <param name="exception">The exception, unless null</param>
        void LogException(string description, Exception exception);

        /// <summary>
        /// Log a fatal exception description and exception
        /// </summary>
        /// <param name="description">Description which should be taken into account, unless null or empty; e.g. method names</param>
        /// <param name="exception">The exception, unless null</param>
        void LogFatalException(string description, Exception exception);
    }
}
