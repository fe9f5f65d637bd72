using System;
using Android.Content;
using Android.Gms.Analytics;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.Core.Analytics
{
  /// <summary>
  /// Wraps the process-wide analytics singleton, so every property reads or writes state shared by
  /// all trackers built from the same context.
  /// </summary>
  public sealed class GoogleAnalyticsGlobalConfiguration : IGoogleAnalyticsGlobalConfiguration
  {
    /// <summary>
    /// Numeric levels the analytics logger uses; ToLoggerLogLevel and ToLogLevel must stay inverse,
    /// so add new levels to both.
    /// </summary>
    private const int LoggerLogLevelVerbose = 0;
    private const int LoggerLogLevelInfo = 1;
    private const int LoggerLogLevelWarning = 2;
    private const int LoggerLogLevelError = 3;

    private readonly Context _context;
    private int _dispatchInterval;

    public GoogleAnalyticsGlobalConfiguration(Context context)
    {
      _context = Guard.ArgumentNotNull(context, "context");

      // Goes through the setter so the singleton gets 1800 seconds (30 minutes) now, not just the
      // backing field.
      DispatchInterval = 1800;
    }

    /// <summary>
    /// To prevent the collection of Google Analytics data, you can set the Opt-Out flag on the GoogleAnalytics singleton object
    /// </summary>
    public bool OptOut
    {
      get
      {
        return GoogleAnalytics.GetInstance(_context).AppOptOut;
      }
      set
      {
        GoogleAnalytics.GetInstance(_context).AppOptOut = value;
      }
    }

    /// <summary>
    /// Dry Run prevents hits from being sent to Google Analytics.
    /// </summary>
    public bool DryRun
    {
      get
      {
        return GoogleAnalytics.GetInstance(_context).IsDryRunEnabled;
      }
      set
      {
        GoogleAnalytics.GetInstance(_context).SetDryRun(value);
      }
    }

    /// <summary>
    /// By default, local hits are dispatched every 30 minutes. To specify a different interval, use SetLocalDispatchPeriod().
    /// Use DispatchLocalHits to dispatch collected hits immediately.
    /// </summary>
    public int DispatchInterval
    {
      get
      {
        return _dispatchInterval;
      }
      set
      {
        _dispatchInterval = value;
        // The field caches the last value set here; a period changed elsewhere on the singleton is
        // not reflected by the getter.
        GoogleAnalytics.GetInstance(_context).SetLocalDispatchPeriod(_dispatchInterval);
      }
    }

    public LogLevel LogLevel
    {
      get
      {
        return ToLogLevel(GoogleAnalytics.GetInstance(_context).Logger.LogLevel);
      }
      set
      {
        GoogleAnalytics.GetInstance(_context).Logger.LogLevel = ToLoggerLogLevel(value);
      }
    }

    private static int ToLoggerLogLevel(LogLevel logLevel)
    {
      switch (logLevel)
      {
        case LogLevel.Verbose:
          return LoggerLogLevelVerbose;
        case LogLevel.Info:
          return LoggerLogLevelInfo;
        case LogLevel.Warn:
          return LoggerLogLevelWarning;
        case LogLevel.Error:
          return LoggerLogLevelError;
        default:
          // Any LogLevel outside these four throws instead of mapping to a default.
          throw new ArgumentOutOfRangeException("logLevel");
      }
    }

    private static LogLevel ToLogLevel(int loggerLogLevel)
    {
      if (loggerLogLevel == LoggerLogLevelVerbose)
      {
        return LogLevel.Verbose;
      }

      if (loggerLogLevel == LoggerLogLevelInfo)
      {
        return LogLevel.Info;
      }

      if (loggerLogLevel == LoggerLogLevelWarning)
      {
        return LogLevel.Warn;
      }

      if (loggerLogLevel == LoggerLogLevelError)
      {
        return LogLevel.Error;
      }

      // Values outside 0 to 3 throw, so reading LogLevel fails if the logger holds any other
      // level.
      throw new ArgumentOutOfRangeException("loggerLogLevel");
    }
  }
}
