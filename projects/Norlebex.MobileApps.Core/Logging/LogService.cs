/*
 * Turns a format, its arguments and an optional caller marker into a LogEntry and passes it to the
 * writer set by Initialize. Calls made before Initialize return without formatting anything. The
 * member name travels inside args after a CallerInformationSeparator and is cut off before
 * formatting.
 */
using System;
using System.Globalization;

namespace Norlebex.MobileApps.Core.Logging
{
    /// <summary>
    /// Process-wide log facade; entries go to the writer given to Initialize and are dropped before it.
    /// </summary>
    public static class LogService
    {
        private static ILogWriter _logWriter;
        private static ICurrentThreadIdentifierFactory _threadIdentifierFactory;

        public static void Initialize(ILogWriter logWriter, ICurrentThreadIdentifierFactory threadIdentifierFactory)
        {
            // Log checks only the writer, so the factory is stored first.
            _threadIdentifierFactory = Guard.ArgumentNotNull(threadIdentifierFactory, "threadIdentifierFactory");
            _logWriter = Guard.ArgumentNotNull(logWriter, "logWriter");
        }

        public static void Log(object source, LogSeverity severity, string format, params object[] args)
        {
            var logWriter = _logWriter;
            if (logWriter == null) return;

            args = args ?? new object[0];
            string memberName = null;
            // Example: args {5, "x", separator, "Connect"} gives member Connect and args {5, "x"};
            // a separator at the end gives no member name.
            var separator = Array.FindIndex(args, a => a is CallerInformationSeparator);
            if (separator >= 0)
            {
                memberName = separator + 1 < args.Length ? args[separator + 1] as string : null;
                Array.Resize(ref args, separator);
            }

            // Without arguments the format is used verbatim, so braces in a plain message are not
            // parsed.
            var message = args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
            var sourceType = source as Type ?? source?.GetType();
            logWriter.WriteLog(new LogEntry(DateTime.Now, severity, sourceType?.Name, memberName, message, _threadIdentifierFactory.Create()));
        }

        public static void LogError(object source, string format, params object[] args)
        {
            Log(source, LogSeverity.Error, format, args);
        }
    }
}
