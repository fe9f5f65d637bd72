/*
 * Immutable record of one log call, whose ToString renders the single text line a writer can
 * output. Only Severity is exposed; the other fields appear solely through the formatted text.
 */
using System;
using System.Globalization;

namespace Norlebex.MobileApps.Core.Logging
{
    public sealed class LogEntry
    {
        private readonly DateTime _timestamp;
        private readonly string _source;
        private readonly string _memberName;
        private readonly string _message;
        private readonly IThreadIdentifier _threadIdentifier;

        public LogEntry(DateTime timestamp, LogSeverity severity, string source, string memberName, string message, IThreadIdentifier threadIdentifier)
        {
            _timestamp = timestamp;
            Severity = severity;
            _source = source;
            _memberName = memberName;
            _message = message;
            _threadIdentifier = threadIdentifier;
        }

        public LogSeverity Severity { get; }

        public override string ToString()
        {
            // Example: 13:05:07.042 [12] Verbose Pairing.Start: done; a null thread identifier
            // leaves the brackets empty, and an empty member name drops the dot.
            return string.Format(CultureInfo.InvariantCulture, "{0:HH:mm:ss.fff} [{1}] {2} {3}{4}: {5}",
                _timestamp, _threadIdentifier?.ThreadId, Severity, _source,
                string.IsNullOrEmpty(_memberName) ? string.Empty : "." + _memberName, _message);
        }
    }
}
