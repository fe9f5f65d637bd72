using System;
using System.Collections.Generic;
using Norlebex.MobileApps.Analytics;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ModelServices.Analytics;

using AnalyticsLoggerType = Norlebex.MobileApps.Analytics.AnalyticLoggerType;
using IAnalyticsLogger = Norlebex.MobileApps.Analytics.IAnalyticsLogger;

namespace Norlebex.MobileApps.SubsystemIntegrator.ModelServices.Analytics
{
  /// <summary>
  /// An implementation of <see cref="IDefaultAnalyticsLogger"/> interface.
  /// </summary>
  public sealed class DefaultAnalyticsLogger : IDefaultAnalyticsLogger
  {
    #region Fields

    /// <summary>
    /// This logger is fetched once in the constructor. Whatever the provider returns later is not
    /// seen here.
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

      // The returned logger is not checked for null. Callers should check IsValid rather than
      // assume that logging reaches the engine.
      _defaultAnalyticsLogger = analyticsLoggerProvider.GetAnalyticsLogger(AnalyticsLoggerType.Default);
    }

    #endregion

    #region Implementation of IDefaultAnalyticsLogger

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
    /// Logs an event.
    /// </summary>
    /// <param name="category">The category.</param>
    /// <param name="action">The action.</param>
    /// <param name="label">The label.</param>
    /// <param name="customDimensions">The custom dimensions. Key specifies Dimension index. Value specifies string value of the dimension.</param>
    public void LogEvent(AnalyticEventCategory category, AnalyticEventAction action, AnalyticEventLabel label, IReadOnlyDictionary<uint, string> customDimensions = null)
    {
      // Enum values are sent by name through ToString(). Renaming an enum member therefore changes
      // the event's category, action or label strings in the reports. The fixed 1 is the event
      // value, so each call counts as a single occurrence.
      _defaultAnalyticsLogger.LogEvent(category.ToString(), action.ToString(), label.ToString(), 1, customDimensions);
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
