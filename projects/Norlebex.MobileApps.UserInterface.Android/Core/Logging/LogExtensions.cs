namespace Norlebex.MobileApps.Core.Logging
{
    /// <summary>
    /// this.Log(severity, ...) for a source object: LogService.Log with the object as the source.
    /// </summary>
    public static class LogExtensions
    {
        public static void Log(this object source, LogSeverity severity, string format, params object[] args)
        {
            LogService.Log(source, severity, format, args);
        }
    }
}
