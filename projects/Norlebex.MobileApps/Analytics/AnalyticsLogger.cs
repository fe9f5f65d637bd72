/*
 * Sends analytics messages to the general log service at debug severity, with one overload for
 * each argument count from zero to four and this instance passed as the log source.
 */
using Norlebex.MobileApps.Core.Analytics;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.Analytics
{
    public sealed class AnalyticsLogger : Core.Analytics.IAnalyticsLogger
    {
        public AnalyticsLogger()
        {
        }

        public void LogAnalytics(string format)
        {
            LogService.Log(this, LogSeverity.Debug, format);
        }

        /// <summary>
        /// This overload is implemented explicitly, so it can only be called through an
        /// IAnalyticsLogger reference and not on the concrete class.
        /// </summary>
        void Core.Analytics.IAnalyticsLogger.LogAnalytics(string format, object arg0)
        {
            LogService.Log(this, LogSeverity.Debug, format, arg0);            
        }

        public void LogAnalytics(string format, object arg0, object arg1)
        {
            LogService.Log(this, LogSeverity.Debug, format, arg0, arg1);
        }

        public void LogAnalytics(string format, object arg0, object arg1, object arg2)
        {
            LogService.Log(this, LogSeverity.Debug, format, arg0, arg1, arg2);
        }

        public void LogAnalytics(string format, object arg0, object arg1, object arg2, object arg3)
        {
            LogService.Log(this, LogSeverity.Debug, format, arg0, arg1, arg2, arg3);
        }
    }
}
