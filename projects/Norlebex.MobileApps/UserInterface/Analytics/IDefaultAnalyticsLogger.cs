/*
 * Contract for sending screen views and events to analytics. Both calls take optional custom
 * dimensions keyed by an unsigned index, defaulting to null, and IsValid is exposed alongside
 * them.
 */
using System.Collections.Generic;

namespace Norlebex.MobileApps.UserInterface.Analytics
{
    public interface IDefaultAnalyticsLogger
    {
        bool IsValid { get; }
        void LogScreen(IAnalyticScreen screen, IReadOnlyDictionary<uint, string> customDimensions = null);
        void LogEvent(AnalyticEventCategory category, AnalyticEventAction action, AnalyticEventLabel label, IReadOnlyDictionary<uint, string> customDimensions = null);
    }
}
