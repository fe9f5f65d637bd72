/*
 * Contract for an analytics logger that records screens, events, timings and exceptions, each of
 * which can be tagged with custom dimensions keyed by a uint index.
 */
using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.Analytics
{
    public interface IAnalyticsLogger
    {
        /// <summary>
        /// Lets callers check the logger before they use it; Type and Configuration describe which
        /// logger this is and how it is set up.
        /// </summary>
        bool IsValid { get; }

        AnalyticLoggerType Type { get; }

        IAnalyticsLoggerConfiguration Configuration { get; }

        void StartNewSession();

        /// <summary>
        /// In this method and in the other log methods the custom-dimension dictionary is optional
        /// and defaults to null.
        /// </summary>
        void LogScreen(string screenName, IReadOnlyDictionary<uint, string> customDimensions = null);

        void LogEvent(string category, string action, string label, long value, IReadOnlyDictionary<uint, string> customDimensions = null);

        void LogTiming(string category, string name, string label, long value, IReadOnlyDictionary<uint, string> customDimensions = null);

        void LogException(string description, Exception exception, IReadOnlyDictionary<uint, string> customDimensions = null);

        /// <summary>
        /// Kept separate from LogException so that fatal exceptions are reported as their own kind.
        /// </summary>
        void LogFatalException(string description, Exception exception, IReadOnlyDictionary<uint, string> customDimensions = null);
    }
}
