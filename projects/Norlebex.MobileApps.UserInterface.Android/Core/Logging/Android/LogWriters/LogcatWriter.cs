using Android.Util;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.Core.Logging.Android.LogWriters
{
    /// <summary>
    /// A log writer used for Android, which writes the log messages to LogCat
    /// Use the "Tag" filter in LogCat to filter by a particular Tag to read logs coming out of this Writer.
    /// </summary>
    public sealed class LogcatWriter : ILogWriter
    {
        /// <summary>
        /// Every entry from this writer carries this tag, so filtering Logcat by it isolates this
        /// writer's output.
        /// </summary>
        private readonly string _tag;

        /// <summary>Initializes a new instance of the <see cref="LogcatWriter" /> class.</summary>
        /// <param name="tag">The tag</param>
        public LogcatWriter(string tag)
        {
            _tag = tag;
        }

        /// <summary>Writes the log entry to Logcat.</summary>
        /// <param name="logEntry">The log entry to write.</param>
        public void WriteLog(LogEntry logEntry)
        {
            // The message text is the entry's ToString(), and the priority comes from its
            // severity.
            Log.WriteLine(SeverityToPriority(logEntry.Severity), _tag, logEntry.ToString());
        }

        /// <summary>
        /// Severity to Android priority
        /// </summary>
        private static LogPriority SeverityToPriority(LogSeverity severity)
        {
            // Each severity maps one Android level lower, so Warn becomes Info and Fatal becomes
            // Error. Only Assert keeps its level, and any unlisted value falls back to Info.
            switch (severity)
            {
                case LogSeverity.Debug: return LogPriority.Verbose;
                case LogSeverity.Information: return LogPriority.Debug;
                case LogSeverity.Warn: return LogPriority.Info;
                case LogSeverity.Error: return LogPriority.Warn;
                case LogSeverity.Fatal: return LogPriority.Error;
                case LogSeverity.Assert: return LogPriority.Assert;
                default: return LogPriority.Info;
            }
        }
    }
}
