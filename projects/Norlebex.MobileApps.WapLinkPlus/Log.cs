/*
 * Adapts the library's ILog interface onto LogService, mapping debug, info and warning calls to
 * matching severities.
 */
using System;
using System.Globalization;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.MobileApps.WapLinkPlus
{
	/// <summary>
	/// For use under LogService.
	/// </summary>
	internal sealed class Log : ILog
	{
		public void DebugFormat(string format, params object[] args)
		{
			// Formats with the invariant culture first, so LogService receives the finished text
			// as an argument to a fixed "{0}" template rather than as a template of its own.
			LogService.Log(this, LogSeverity.Debug, "{0}", string.Format(CultureInfo.InvariantCulture, format, args));
		}

		public void Info(string message, Exception ex = null)
		{
			// Without an exception only the message is logged; with one, the output reads
			// "message: exception".
			if (ex == null)
			{
				LogService.Log(this, LogSeverity.Info, "{0}", message);
			}
			else
			{
				LogService.Log(this, LogSeverity.Info, "{0}: {1}", message, ex);
			}
		}

		public void InfoFormat(string format, params object[] args)
		{
			LogService.Log(this, LogSeverity.Info, "{0}", string.Format(CultureInfo.InvariantCulture, format, args));
		}

		public void Warn(string message, Exception ex = null)
		{
			if (ex == null)
			{
				LogService.Log(this, LogSeverity.Warn, "{0}", message);
			}
			else
			{
				LogService.Log(this, LogSeverity.Warn, "{0}: {1}", message, ex);
			}
		}

		public void WarnFormat(string format, params object[] args)
		{
			LogService.Log(this, LogSeverity.Warn, "{0}", string.Format(CultureInfo.InvariantCulture, format, args));
		}
	}
}
