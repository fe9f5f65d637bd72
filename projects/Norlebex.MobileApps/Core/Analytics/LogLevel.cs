namespace Norlebex.MobileApps.Core.Analytics
{
    /// <summary>
    /// Configures the logging of the Google Analytics library.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Only log errors. No info or warnings are logged.
        /// </summary>
        Error,

        /// <summary>
        /// Log info and errors. No warnings are logged.
        /// </summary>
        Info,
        
        /// <summary>
        /// Log info, warnings and errors.
        /// </summary>
        Verbose,
        
        /// <summary>
        /// Log warnings and errors. No infos are logged.
        /// </summary>
        Warning,

        Warn = Warning,
        Disabled = Error,
        Minimum = Warning,
        Full = Info,
        Debug = Verbose
    }
}
