using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth
{
    /// <summary>
    /// Short forms of LogService.Log by severity (information, warning, error).
    /// </summary>
    internal static class Log
    {
        /// <summary>
        /// Format and arguments are passed through unchanged, so formatting follows LogService.Log.
        /// </summary>
        public static void I(object source, string format, params object[] args) => LogService.Log(source, LogSeverity.Information, format, args);

        public static void W(object source, string format, params object[] args) => LogService.Log(source, LogSeverity.Warning, format, args);

        public static void E(object source, string format, params object[] args) => LogService.Log(source, LogSeverity.Error, format, args);
    }
}
