namespace Norlebex.MobileApps.Library.WapLinkPlus
{
    using System;
    using System.Globalization;

    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.Wap.Papi.Lib;

    /// <summary>
    /// PAPI logging implementation that supports structured logging.
    /// </summary>
    internal sealed class Log : ILog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Log"/> class.
        /// </summary>
        public Log()
        {
        }

        /// <summary>
        /// Debugs the format.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        public void DebugFormat(string format, params object[] args)
        {
            // Formats with the invariant culture so numbers and dates in protocol log lines do not
            // depend on the phone's locale.
            LogService.Log(this, LogSeverity.Debug, "{0}", string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Logs an informational log message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="ex">The exception.</param>
        public void Info(string message, Exception ex = null)
        {
            // The message is passed as an argument to a "{0}" template rather than as the template
            // itself, so braces in library messages are not read as format items.
            if (ex == null)
            {
                LogService.Log(this, LogSeverity.Info, "{0}", message);
            }
            else
            {
                LogService.Log(this, LogSeverity.Info, "{0}: {1}", message, ex);
            }
        }

        /// <summary>
        /// Informations the format.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        public void InfoFormat(string format, params object[] args)
        {
            // Same invariant formatting as DebugFormat; a format string whose items do not match
            // args throws FormatException here.
            LogService.Log(this, LogSeverity.Info, "{0}", string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Logs a warning message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="ex">The exception.</param>
        public void Warn(string message, Exception ex = null)
        {
            if (ex == null)
            {
                // Message passed as an argument for the same reason as in Info.
                LogService.Log(this, LogSeverity.Warning, "{0}", message);
            }
            else
            {
                LogService.Log(this, LogSeverity.Warning, "{0}: {1}", message, ex);
            }
        }

        /// <summary>
        /// Warns the format.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        public void WarnFormat(string format, params object[] args)
        {
            // Invariant formatting as in DebugFormat.
            LogService.Log(this, LogSeverity.Warning, "{0}", string.Format(CultureInfo.InvariantCulture, format, args));
        }
    }
}
