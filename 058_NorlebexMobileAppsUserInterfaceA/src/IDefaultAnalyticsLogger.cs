using System.Collections.Generic;

namespace Norlebex.MobileApps.UserInterface.Analytics
{
    /// <summary>
    /// Implementations receive only the typed names above, never free strings.
    /// </summary>
    public interface IDefaultAnalyticsLogger
    {
        /// <summary>
        /// Returns if this logger is valid.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Logs a screen.
        /// </summary>
        /// <param name="screen">The screen to be logged.</param>
        /// <param name="customDimensions">Custom dimensions to be logged.</param>
        void LogScreen(IAnalyticScreen screen, IReadOnlyDictionary<uint, string> customDimensions = null);

        /// <summary>
        /// Logs an event.
        /// </summary>
        /// <param name="category">The category to be logged.</param>
        /// <param name="action">The action to be logged.</param>
        /// <param name="label">The label to be logged.</param>
        /// <param name="customDimensions">Custom dimensions to be logged.</param>
        void LogEvent(AnalyticEventCategory category, AnalyticEventAction action, AnalyticEventLabel label, IReadOnlyDictionary<uint, string> customDimensions = null);
    }
}
