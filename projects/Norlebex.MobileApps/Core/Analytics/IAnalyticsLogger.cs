namespace Norlebex.MobileApps.Core.Analytics
{
    /// <summary>
    /// Defines a common interface that allows to write Analytic specific logging information.
    /// </summary>
    public interface IAnalyticsLogger 
    {
        /// <summary>
        /// Writes the specified format.
        /// </summary>
        /// <param name="format">The composite format string.</param>
        void LogAnalytics(string format);

        /// <summary>
        /// Writes the specified format.
        /// </summary>
        /// <param name="format">The composite format string.</param>
        /// <param name="arg0">The first argument.</param>
        void LogAnalytics(string format, object arg0);

        /// <summary>
        /// Writes the specified format.
        /// </summary>
        /// <param name="format">The composite format string.</param>
        /// <param name="arg0">The first argument.</param>
        /// <param name="arg1">The second argument.</param>
        /// <param name="arg2">The third argument.</param>
        /// <param name="arg3">The fourth argument.</param>
        void LogAnalytics(string format, object arg0, object arg1, object arg2, object arg3);
    }
}
