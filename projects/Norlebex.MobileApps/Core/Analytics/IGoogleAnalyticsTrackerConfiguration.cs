namespace Norlebex.MobileApps.Core.Analytics
{
    /// <summary>
    /// Used to control preferences for Google Analytics. 
    /// </summary>
    public interface IGoogleAnalyticsTrackerConfiguration
    {
        /// <summary>
        /// Gets or set whether the tracker is enabled.
        /// </summary>
        /// <value><c>true</c> if the tracker is enabled; otherwise, <c>false</c>.</value>
        bool Enable
        {
            // Applies to one tracker only; the global OptOut setting is a separate switch.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the session timeout value. The value is in seconds. 
        /// </summary>
        /// <value>The number of seconds elapsed since the last app hit was sent.</value>
        long SessionTimeout
        {
            // Seconds, as a long. Setting it may have no effect, because CanSessionTimeoutBeSet
            // can be false, and it always is in GoogleAnalyticsTrackerConfiguration.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the language value. 
        /// </summary>
        /// <value>The language the app is localized in.</value>
        string Language
        {
            // A free-form string; no particular format is enforced here, and the default
            // implementation uses "English".
            get;
            set;
        }

        /// <summary>
        /// Returns whether or not the session timeout can be set.
        /// </summary>
        /// <value><c>true</c>, if the session timeout can be set; otherwise, <c>false</c>.</value>
        bool CanSessionTimeoutBeSet
        {
            // Read-only here, so implementations decide whether it can change.
            get;
        }

        /// <summary>
        /// Gets or sets whether the locally gathered data is sent or is dropped.
        /// </summary>
        /// <value><c>true</c> if data is sent; <c>false</c> if data is dropped. </value>
        bool DispatchLocalHits
        {
            // False means locally stored hits are dropped rather than sent.
            get;
            set;
        }
    }
}
