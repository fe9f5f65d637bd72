namespace Norlebex.MobileApps.Core.Analytics
{
    /// <summary>
    /// Used to control global preferences for Google Analytics.
    /// </summary>
    public interface IGoogleAnalyticsGlobalConfiguration
    {
        /// <summary>
        /// Globally enabling and disabling data collection.
        /// </summary>
        /// <value><c>true</c> if data collection should be disabled; otherwise, <c>false</c>.</value>
        bool OptOut
        {
            // True turns data collection off for every tracker, unlike Enable on a single tracker
            // configuration.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether or not Google Analytics should work in a dry-run mode. 
        /// </summary>
        /// <value><c>true</c> if Google Analytics is in dry run mode; otherwise, <c>false</c>.</value>
        bool DryRun
        {
            // Only the flag is declared here; how hits are handled in dry run is up to the
            // implementation.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the dispatch interval.
        /// </summary>
        /// <value>The dispatch interval in seconds.</value>
        int DispatchInterval
        {
            // Measured in seconds, as an int, whereas the tracker SessionTimeout is a long.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the level of Google Analytics logging.
        /// </summary>
        /// <value>The level of Google Analytics logging.</value>
        LogLevel LogLevel
        {
            get;
            set;
        }
    }
}
