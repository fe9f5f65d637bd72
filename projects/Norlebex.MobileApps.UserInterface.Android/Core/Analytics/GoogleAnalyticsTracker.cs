/*
 * Wraps one Google Analytics tracker that is created from a tracking identifier and then set up
 * with the values copied from an initial configuration. The class is also its own configuration
 * object, so changing a setting through Configuration changes the live tracker. Each logging
 * method returns at once when Enable is false. Otherwise it builds a hit of the matching kind,
 * optionally writes a log line, and passes the hit to Send. Send adds the custom dimensions, sends
 * the hit, and can then push queued hits out immediately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Analytics;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.Core.Analytics
{
  public sealed class GoogleAnalyticsTracker : IGoogleAnalyticsTracker, IGoogleAnalyticsTrackerConfiguration
  {
    private readonly Tracker _tracker;
    private readonly Context _context;
    private readonly IAnalyticsLogger _analyticsLogger;
    private readonly bool _logAnalytics;
    private long _sessionTimeout;
    private string _language;

    public GoogleAnalyticsTracker(string trackingIdentifier, Context context, IGoogleAnalyticsTrackerConfiguration initialConfiguration, IAnalyticsLogger analyticsLogger, bool logAnalytics)
    {
      Guard.ArgumentNotNull(trackingIdentifier, "trackingIdentifier");
      _context = Guard.ArgumentNotNull(context, "context");
      Guard.ArgumentNotNull(initialConfiguration, "initialConfiguration");
      _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
      _logAnalytics = logAnalytics;

      // The tracker must exist before ApplyConfiguration runs, because the SessionTimeout and
      // Language setters call straight into _tracker and would fail on a null field.
      _tracker = CreateTracker(trackingIdentifier, _context);
      ApplyConfiguration(initialConfiguration);
    }

    /// <summary>
    /// Set enable to false to disable all tracking. Calls to LogEvent will be ignored.
    /// </summary>
    public bool Enable
    {
      get;
      set;
    }

    /// <summary>
    /// The getter returns the value stored here, not one read back from the tracker, so it reflects
    /// only what was last set through this property.
    /// </summary>
    public long SessionTimeout
    {
      get
      {
        return _sessionTimeout;
      }
      set
      {
        _sessionTimeout = value;
        _tracker.SetSessionTimeout(_sessionTimeout);
      }
    }

    public string Language
    {
      get
      {
        return _language;
      }
      set
      {
        _language = value;
        _tracker.SetLanguage(_language);
      }
    }

    public bool CanSessionTimeoutBeSet
    {
      get
      {
        return true;
      }
    }

    public bool DispatchLocalHits { get; set; }

    /// <summary>
    /// Returns this instance, so reading or writing through Configuration acts on the same fields
    /// and the same tracker.
    /// </summary>
    public IGoogleAnalyticsTrackerConfiguration Configuration
    {
      get
      {
        return this;
      }
    }

    public void StartNewSession(IReadOnlyDictionary<uint, string> customDimensions = null)
    {
      if (!Enable)
      {
        return;
      }

      var screenViewBuilder = new HitBuilders.ScreenViewBuilder();

      // Marks this screen view hit as the start of a new session.
      screenViewBuilder.SetNewSession();

      Send(_tracker, screenViewBuilder, customDimensions);
    }

    public void LogScreen(string screenName, IReadOnlyDictionary<uint, string> customDimensions = null)
    {
      if (!Enable)
      {
        return;
      }

      // The screen name is set on the tracker itself rather than on the builder, so it stays on
      // the tracker after this call.
      _tracker.SetScreenName(screenName);

      var screenViewBuilder = new HitBuilders.ScreenViewBuilder();

      if (_logAnalytics)
      {
        _analyticsLogger.LogAnalytics("Sending Screen: ScreenName = {0}", screenName);
      }

      Send(_tracker, screenViewBuilder, customDimensions);
    }

    public void LogEvent(string category, string action, string label, long value, IReadOnlyDictionary<uint, string> customDimensions = null)
    {
      if (!Enable)
      {
        return;
      }

      var builder = new HitBuilders.EventBuilder();

      builder.SetCategory(category);
      builder.SetAction(action);
      builder.SetLabel(label);
      builder.SetValue(value);

      if (_logAnalytics)
      {
        _analyticsLogger.LogAnalytics("Sending Event: Category = {0}, Action = {1}, Label = {2}, Value = {3}", category, action, label, value);
      }

      Send(_tracker, builder, customDimensions);
    }

    public void LogException(string description, IReadOnlyDictionary<uint, string> customDimensions = null)
    {
      if (!Enable)
      {
        return;
      }

      var builder = new HitBuilders.ExceptionBuilder();

      builder.SetDescription(description);
      builder.SetFatal(false);

      if (_logAnalytics)
      {
        _analyticsLogger.LogAnalytics("Sending Exception: Description = {0}", description);
      }

      Send(_tracker, builder, customDimensions);
    }

    public void LogFatalException(string description, IReadOnlyDictionary<uint, string> customDimensions = null)
    {
      if (!Enable)
      {
        return;
      }

      var builder = new HitBuilders.ExceptionBuilder();

      builder.SetDescription(description);
      builder.SetFatal(true);

      if (_logAnalytics)
      {
        _analyticsLogger.LogAnalytics("Sending Fatal Exception: Description = {0}", description);
      }

      Send(_tracker, builder, customDimensions);
    }

    public void LogTiming(string category, string name, string label, long value, IReadOnlyDictionary<uint, string> customDimensions = null)
    {
      if (!Enable)
      {
        return;
      }

      var timingBuilder = new HitBuilders.TimingBuilder();
      timingBuilder.SetCategory(category);
      timingBuilder.SetLabel(label);
      timingBuilder.SetValue(value);
      // The timing name is passed as the variable field of the timing hit.
      timingBuilder.SetVariable(name);

      if (_logAnalytics)
      {
        // Unlike the other logging methods, this one writes through LogService at Debug severity
        // rather than through _analyticsLogger.
        LogService.Log(this, LogSeverity.Debug, "Sending Timing: Category = {0}, Value = {1}, Name = {2}, Label = {3}", category, value, name, label);
      }

      Send(_tracker, timingBuilder, customDimensions);
    }

    private Tracker CreateTracker(string identifier, Context context)
    {
      var tracker = GoogleAnalytics.GetInstance(context).NewTracker(identifier);

      // Enable anonymize IP to maximize privacy
      tracker.SetAnonymizeIp(true);

      return tracker;
    }

    private void ApplyConfiguration(IGoogleAnalyticsTrackerConfiguration configuration)
    {
      // Uses the property setters rather than the backing fields, so the session timeout and
      // language are also pushed to the tracker.
      Enable = configuration.Enable;
      SessionTimeout = configuration.SessionTimeout;
      Language = configuration.Language;
      DispatchLocalHits = configuration.DispatchLocalHits;
    }

    /// <summary>
    /// Every enabled logging method ends here, so custom dimensions and the optional immediate
    /// dispatch are handled in one place.
    /// </summary>
    private void Send(Tracker tracker, HitBuilders.HitBuilder hitBuilder, IEnumerable<KeyValuePair<uint, string>> customDimensions)
    {
      ApplyCustomDimensions(hitBuilder, customDimensions);

      tracker.Send(hitBuilder.Build());

      // When set, hits queued on the shared GoogleAnalytics instance are sent after each hit
      // instead of waiting for the local dispatch period.
      if (DispatchLocalHits)
      {
        GoogleAnalytics.GetInstance(_context).DispatchLocalHits();
      }
    }

    private void ApplyCustomDimensions(HitBuilders.HitBuilder hitBuilder, IEnumerable<KeyValuePair<uint, string>> customDimensions)
    {
      // A null dictionary is treated as empty, so callers can leave out customDimensions.
      foreach (var customDimension in customDimensions ?? Enumerable.Empty<KeyValuePair<uint, string>>())
      {
        // The dictionary key is used as the dimension index, so key 3 with value "x" sets custom
        // dimension 3 to "x" on this hit.
        hitBuilder.SetCustomDimension((int)customDimension.Key, customDimension.Value);
      }
    }
  }
}
