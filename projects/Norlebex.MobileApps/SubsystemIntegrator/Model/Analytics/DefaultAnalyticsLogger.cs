using System;
using System.Collections.Generic;
using Norlebex.MobileApps.Analytics;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Analytics;
using IAnalyticsLogger = Norlebex.MobileApps.Analytics.IAnalyticsLogger;

namespace Norlebex.MobileApps.SubsystemIntegrator.Model.Analytics
{
  /// <summary>
  /// An implementation of <see cref="IDefaultAnalyticsLogger"/> interface.
  /// </summary>
  public sealed class DefaultAnalyticsLogger : IDefaultAnalyticsLogger
  {
    #region Fields

    /// <summary>
    /// The logger is resolved once at construction, with the same Default type the other layers
    /// use, so all of them feed one engine.
    /// </summary>
    private readonly IAnalyticsLogger _defaultAnalyticsLogger;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="DefaultAnalyticsLogger"/> class.
    /// </summary>
    /// <param name="analyticsLoggerProvider">The analytics logger provider.</param>
    /// <exception cref="ArgumentNullException">If <paramref name="analyticsLoggerProvider"/> is null.</exception>
    public DefaultAnalyticsLogger(IAnalyticsLoggerProvider analyticsLoggerProvider)
    {
      Guard.ArgumentNotNull(analyticsLoggerProvider, "analyticsLoggerProvider");

      // There is no null check on the result. IsValid, which forwards to the logger, is the signal
      // callers have for whether logging will work.
      _defaultAnalyticsLogger = analyticsLoggerProvider.GetAnalyticsLogger(AnalyticLoggerType.Default);
    }

    #endregion

    #region Implementation of IAnalyticsLogger

    /// <summary>
    /// Gets a value indicating whether this instance is valid.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
    /// </value>
    public bool IsValid
    {
      get { return _defaultAnalyticsLogger.IsValid; }
    }
    
    /// <summary>
    /// Logs the event.
    /// </summary>
    /// <param name="category">The category.</param>
    /// <param name="action">The action.</param>
    /// <param name="label">The label.</param>
    /// <param name="customDimensions">The custom dimensions. Key specifies Dimension index. Value specifies string value of the dimension.</param>
    public void LogEvent(AnalyticEventCategory category, AnalyticEventAction action, AnalyticEventLabel label, IReadOnlyDictionary<uint, string> customDimensions = null)
    {
      // The category, action and label are sent as their enum member names, so a rename changes
      // the recorded strings. The value is always 1, which counts one occurrence per call.
      _defaultAnalyticsLogger.LogEvent(category.ToString(), action.ToString(), label.ToString(), 1, customDimensions);
    }

    /// <summary>
    /// Logs the timing information.
    /// </summary>
    /// <param name="category">The category.</param>
    /// <param name="name">The name.</param>
    /// <param name="label">The label.</param>
    /// <param name="value">The value.</param>
    /// <param name="customDimensions">The custom dimensions.</param>
    public void LogTiming(AnalyticEventCategory category, AnalyticEventAction name, AnalyticEventLabel label,
      long value, IReadOnlyDictionary<uint, string> customDimensions = null)
    {
      // Unlike LogEvent, the caller's value is passed through unchanged. The unit of the timing is
      // whatever the library expects.
      _defaultAnalyticsLogger.LogTiming(category.ToString(), name.ToString(), label.ToString(), value, customDimensions);
    }

    /// <summary>
    /// Logs the exception.
    /// </summary>
    /// <param name="description">The description.</param>
    /// <param name="exception">The exception.</param>
    public void LogException(string description, Exception exception)
    {
      _defaultAnalyticsLogger.LogException(description, exception);
    }

    /// <summary>
    /// Logs the fatal exception.
    /// </summary>
    /// <param name="description">The description.</param>
    /// <param name="exception">The exception.</param>
    public void LogFatalException(string description, Exception exception)
    {
      _defaultAnalyticsLogger.LogFatalException(description, exception);
    }

    #endregion
  }
}
