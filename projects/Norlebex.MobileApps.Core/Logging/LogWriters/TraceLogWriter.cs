using System.Diagnostics;

namespace Norlebex.MobileApps.Core.Logging.LogWriters
{
    /// <summary>A log writer for the trace logger.</summary>
    public sealed class TraceLogWriter : ILogWriter
    {
        /// <summary>Initializes a new instance of the <see cref="TraceLogWriter" /> class.</summary>
        public TraceLogWriter()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="TraceLogWriter" /> class.</summary>
        /// <param name="autoFlush">Whether the debug output is flushed after every write.</param>
        public TraceLogWriter(bool autoFlush = false)
        {
            // Debug.AutoFlush is a process-wide static setting, so the most recently constructed
            // writer decides flushing for all debug output.
            Debug.AutoFlush = autoFlush;
        }

        /// <summary>Accepts the log entry without writing it.</summary>
        /// <param name="logEntry">The log entry that is to be written.</param>
        public void WriteLog(LogEntry logEntry)
        {
            // no-op
        }
    }
}
