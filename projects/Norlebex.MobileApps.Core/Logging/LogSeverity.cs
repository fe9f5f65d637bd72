/*
 * Ordered from Verbose to Assert; Info and INFO equal Information, Warning equals Warn, and ERROR
 * equals Error.
 */
namespace Norlebex.MobileApps.Core.Logging
{
    public enum LogSeverity
    {
        Verbose,
        Debug,
        Information,
        Info = Information,
        INFO = Information,
        Event,
        Report,
        Warn,
        Warning = Warn,
        Error,
        ERROR = Error,
        Fault,
        Fatal,
        Assert
    }
}
