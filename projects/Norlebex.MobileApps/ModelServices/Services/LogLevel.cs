// ReSharper disable once CheckNamespace
namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Represents the Log Level for logging functions.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Error level.
        /// </summary>
        Error,
        /// <summary>
        /// Info level.
        /// </summary>
        Info,
        /// <summary>
        /// Verbose level.
        /// </summary>
        Verbose,
        /// <summary>
        /// Warning level.
        /// </summary>
        Warning,
        None = Error,
        Minimal = Warning,
        Normal = Info,
        Critical = Verbose
    }
}
