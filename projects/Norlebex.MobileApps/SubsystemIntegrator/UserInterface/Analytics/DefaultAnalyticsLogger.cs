using System.Collections.Generic;
using Norlebex.MobileApps.Analytics;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.UserInterface.Analytics;

using AnalyticsLoggerType = Norlebex.MobileApps.Analytics.AnalyticLoggerType;
using IAnalyticsLogger = Norlebex.MobileApps.Analytics.IAnalyticsLogger;

namespace Norlebex.MobileApps.SubsystemIntegrator.UserInterface.Analytics
{
  /// <summary>
  /// An implementation of <see cref="IDefaultAnalyticsLogger"/> interface.
  /// </summary>
  public sealed class DefaultAnalyticsLogger : IDefaultAnalyticsLogger
  {
    #region Fields

    /// <summary>
    /// This logger is resolved once, as the shared Default logger. The user-interface layer adds
    /// screen logging on top of events.
    /// </summary>
    private readonly IAnalyticsLogger _defaultAnalyticsLogger;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="DefaultAnalyticsLogger"/> class.
    /// </summary>
    /// <param name="analyticsLoggerProvider">The analytics logger provider.</param>
    /// <exception cref="System.ArgumentNullException">If <paramref name="analyticsLoggerProvider"/> is null.</exception>
    public DefaultAnalyticsLogger(IAnalyticsLoggerProvider analyticsLoggerProvider)
    {
      Guard.ArgumentNotNull(analyticsLoggerProvider, "analyticsLoggerProvider");

      // The result is not null-checked. Callers can use IsValid to find out whether logging will
      // take effect.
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
    /// Logs the screen.
    /// </summary>
    /// <param name="screen">The screen.</param>
    /// <param name="customDimensions">The custom dimensions. Key specifies Dimension index. Value specifies string value of the dimension.</param>
    public void LogScreen(IAnalyticScreen screen, IReadOnlyDictionary<uint, string> customDimensions = null)
    {
      // Only the ScreenName is sent. A null screen throws NullReferenceException here.
      _defaultAnalyticsLogger.LogScreen(screen.ScreenName, customDimensions);
    }

    /// <summary>
    /// Logs an event.
    /// </summary>
    /// <param name="category">The category.</param>
    /// <param name="action">The action.</param>
    /// <param name="label">The label.</param>
    /// <param name="customDimensions">The custom dimensions. Key specifies Dimension index. Value specifies string value of the dimension.</param>
    public void LogEvent(AnalyticEventCategory category, AnalyticEventAction action, AnalyticEventLabel label,
      IReadOnlyDictionary<uint, string> customDimensions = null)
    {
      // Enum member names become the recorded strings, and the event value is fixed at 1 per call.
      _defaultAnalyticsLogger.LogEvent(category.ToString(), action.ToString(), label.ToString(), 1, customDimensions);
    }
    #endregion
  }
}
