/*
 * Lists the logger types it supports and returns the logger for a requested type.
 */
using System.Collections.Generic;

namespace Norlebex.MobileApps.Analytics
{
    public interface IAnalyticsLoggerProvider
    {
        IEnumerable<AnalyticLoggerType> SupportedLoggerTypes { get; }

        IAnalyticsLogger GetAnalyticsLogger(AnalyticLoggerType type);
    }
}
