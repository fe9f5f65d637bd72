using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.Core.Analytics
{
    /// <summary>
    /// Provides access to a tracker object that sends hits to Google Analytics.
    /// </summary>
    public interface IGoogleAnalyticsTracker 
    {
        /// <summary>
        /// Gets the configuration for this tracker.
        /// </summary>
        /// <value>The preferences for this tracker.</value>
        IGoogleAnalyticsTrackerConfiguration Configuration
        {
            // Read-only reference; settings are changed through the returned object's setters
            // rather than by replacing it.
            get;
        }
  
        /// <summary>
        /// Sets a new session for this tracking object.
        /// </summary>
        /// <param name="customDimensions">Key value pairs of custom dimensions. The key is the dimension index.</param>
        void StartNewSession(IReadOnlyDictionary<uint, string> customDimensions = null);

        /// <summary>
        /// This method sends a ScreenView for the specified screen to Google Analytics.
        /// </summary>
        /// <param name="screenName">Screen name.</param>
        /// <param name="customDimensions">Key value pairs of custom dimensions. The key is the dimension index.</param>
        void LogScreen(string screenName, IReadOnlyDictionary<uint, string> customDimensions = null);

        /// <summary>
        /// This method sends an Event hit to Google Analytics.
        /// </summary>
        /// <param name="category">Method parameter specifies the event category. Event categories help you group events in your reports. For example, you might use the event category, Videos, to group a set of Events for video assets on your app.</param>
        /// <param name="action">Method parameter specifies the event action. Event actions are further subcategorizations of event categories. For example, you might want to track "Play", "Pause", and "Stop" event actions in your Videos category. If your app has further actions defined within each event action, you can track those as well using the action parameter.</param>
        /// <param name="label">Method parameter provides further information about event. You might use event labels to specify characters played in a game, the search term used, or information on ad tags served by your app.</param>
        /// <param name="value">Method parameter is of type long and provides information on the non-negative value associated with the event.</param>
        /// <param name="customDimensions">Key value pairs of custom dimensions. The key is the dimension index.</param>
        void LogEvent(string category, string action, string label, long value, IReadOnlyDictionary<uint, string> customDimensions = null);

        /// <summary>
        /// This method sends a Timing hit to Google Analytics.
        /// </summary>
        /// <param name="category">Timing category name.</param>
        /// <param name="name">Timing variable name.</param>
        /// <param name="label">Timing label.</param>
        /// <param name="value">The amount of time, in milliseconds, to attribute to the tracked timing.</param>
        /// <param name="customDimensions">Key value pairs of custom dimensions. The key is the dimension index.</param>
        void LogTiming(string category, string name, string label, long value, IReadOnlyDictionary<uint, string> customDimensions = null);

        /// <summary>
        /// This method sends an exception to Google Analytics.
        /// </summary>
        /// <param name="description">Exception description.</param>
        /// <param name="customDimensions">Key value pairs of custom dimensions. The key is the dimension index.</param>
        void LogException(string description, IReadOnlyDictionary<uint, string> customDimensions = null);

        /// <summary>
        /// This method sends a fatal exception to Google Analytics.
        /// </summary>
        /// <param name="description">Exception description.</param>
        /// <param name="customDimensions">Key value pairs of custom dimensions. The key is the dimension index.</param>
        void LogFatalException(string description, IReadOnlyDictionary<uint, string> customDimensions = null);
    }
}
