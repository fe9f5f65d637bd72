/*
 * Contract for an analytics logger: IsValid reports its state, LogEvent sends a category, action
 * and label with optional uint-keyed custom dimensions, and two methods record exceptions, one
 * marked fatal.
 */
using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.ModelServices.Analytics
{
    public interface IDefaultAnalyticsLogger
    {
        bool IsValid { get; }

        void LogEvent(AnalyticEventCategory category, AnalyticEventAction action, AnalyticEventLabel label, IReadOnlyDictionary<uint, string> customDimensions = null);

        void LogException(string description, Exception exception);

        void LogFatalException(string description, Exception exception);
    }
}
