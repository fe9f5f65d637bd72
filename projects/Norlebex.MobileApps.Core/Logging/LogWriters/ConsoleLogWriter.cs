using System;

namespace Norlebex.MobileApps.Core.Logging.LogWriters
{
    /// <summary>A log writer that writes to the console output stream.</summary>
    public sealed class ConsoleLogWriter : ILogWriter
    {
        /// <summary>Writes the log entry.</summary>
        /// <param name="logEntry">The log entry that is to be written.</param>
        public void WriteLog(LogEntry logEntry)
        {
            // The entry goes through WriteLine(object), so its ToString() text is printed.
            Console.WriteLine(logEntry);
        }
    }
}
