namespace Norlebex.MobileApps.Core.Analytics
{
    /// <summary>
    /// Defaults come from the parameterless constructor: enabled, a 30 second session timeout,
    /// "English" and stored hits not dispatched. AnonymizeIp is not a constructor argument and
    /// starts as false.
    /// </summary>
    public sealed class GoogleAnalyticsTrackerConfiguration : IGoogleAnalyticsTrackerConfiguration
    {
        /// <summary>
        /// Initializes an instance of <see cref="GoogleAnalyticsTrackerConfiguration"/>.
        /// </summary>
        public GoogleAnalyticsTrackerConfiguration()
            : this(true, 30, "English", false)
        {
        }

        /// <summary>
        /// Only language is checked, and a null throws through Guard; sessionTimeout accepts any
        /// long, including zero or negative values, and enable and dispatchLocalHits take no
        /// checks.
        /// </summary>
        public GoogleAnalyticsTrackerConfiguration(bool enable, long sessionTimeout, string language, bool dispatchLocalHits)
        {
            this.Enable = enable;
            this.SessionTimeout = sessionTimeout;
            // The null check applies only here; the Language setter still accepts null after
            // construction.
            this.Language = Guard.ArgumentNotNull(language, "language");
            this.DispatchLocalHits = dispatchLocalHits;

            // Every instance reports false, and the private setter means nothing outside this
            // class can change it, so callers should not rely on SessionTimeout being applied.
            this.CanSessionTimeoutBeSet = false;
        }

        /// <summary>
        /// Gets or set whether the tracker is enabled.
        /// </summary>
        /// <value><c>true</c> if the tracker is enabled; otherwise, <c>false</c>.</value>
        public bool Enable
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the tracker is be configured to anonymize IP address.
        /// </summary>
        /// <value><c>true</c> if the IP address is anonymized; otherwise, <c>false</c>.</value>
        public bool AnonymizeIp
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the session timeout value. The value is in seconds. 
        /// </summary>
        /// <value>The number of seconds elapsed since the last app hit was sent.</value>
        public long SessionTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the language value. 
        /// </summary>
        /// <value>The language the app is localized in.</value>
        public string Language
        {
            get;
            set;
        }

        /// <summary>
        /// Returns whether or not the session timeout can be set.
        /// </summary>
        /// <value><c>true</c>, if the session timeout can be set; otherwise, <c>false</c>.</value>
        public bool CanSessionTimeoutBeSet
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets whether the locally gathered data is sent or is dropped.
        /// </summary>
        public bool DispatchLocalHits
        {
            get;
            set;
        }
    }
}
