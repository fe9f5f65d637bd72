using System.ComponentModel;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.ModelServices.Services;

using AnalyticsLogLevel = Norlebex.MobileApps.Analytics.LogLevel;
using ServiceLogLevel = Norlebex.MobileApps.ModelServices.Services.LogLevel;
using IAnalyticsLibraryConfiguration = Norlebex.MobileApps.Analytics.IAnalyticsGlobalConfiguration;

namespace Norlebex.MobileApps.SubsystemIntegrator.ModelServices.Analytics
{
  /// <summary>
  /// An implementation of <see cref="IAnalyticsGlobalConfiguration"/>.
  /// </summary>
  public sealed class AnalyticsGlobalConfiguration : IAnalyticsGlobalConfiguration, INotifyPropertyChanged
  {
    #region Fields

    /// <summary>
    /// This is the library-level configuration. Every property below reads and writes straight
    /// through to it, and no values are cached here.
    /// </summary>
    private readonly IAnalyticsLibraryConfiguration _analyticsGlobalConfiguration;

    #endregion

    #region Events

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="AnalyticsGlobalConfiguration" /> class.
    /// </summary>
    /// <param name="analyticsGlobalConfiguration">The analytics globalConfiguration.</param>
    public AnalyticsGlobalConfiguration(IAnalyticsLibraryConfiguration analyticsGlobalConfiguration)
    {
      // The cast assumes the library configuration implements INotifyPropertyChanged; if it does
      // not, the constructor throws InvalidCastException. The subscription is never removed, which
      // ties this adapter's lifetime to the library configuration's.
      _analyticsGlobalConfiguration = analyticsGlobalConfiguration;
      ((INotifyPropertyChanged)_analyticsGlobalConfiguration).PropertyChanged +=
        OnAnalyticsGlobalConfigurationPropertyChanged;
    }

    #endregion

    #region IAnalyticsGlobalConfiguration

    /// <summary>
    /// Gets or sets the logging level.
    /// </summary>
    /// <value>
    /// The log level.
    /// </value>
    public ServiceLogLevel LogLevel
    {
      // The getter maps the library enum to the service enum. A library value outside the four
      // mapped members throws instead of being passed through.
      get { return ToServiceLogLevel(_analyticsGlobalConfiguration.LogLevel); }
      set { _analyticsGlobalConfiguration.LogLevel = FromServiceLogLevel(value); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to enable or disable opt-out handling in google analytics accordingly to european law.
    /// </summary>
    /// <value>
    /// <c>true</c> if opt out; otherwise, <c>false</c>.
    /// </value>
    public bool OptOut
    {
      get { return _analyticsGlobalConfiguration.OptOut; }
      set { _analyticsGlobalConfiguration.OptOut = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the analytics should be handled.
    /// </summary>
    /// <value>
    /// <c>true</c> if enabled; otherwise, <c>false</c>.
    /// </value>
    public bool Enable
    {
      get { return _analyticsGlobalConfiguration.Enable; }
      set { _analyticsGlobalConfiguration.Enable = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the analytics events are stored in the database only (for debugging).
    /// </summary>
    /// <value>
    /// <c>true</c> if enable; otherwise, <c>false</c>.
    /// </value>
    public bool DryRun
    {
      get { return _analyticsGlobalConfiguration.DryRun; }
      set { _analyticsGlobalConfiguration.DryRun = value; }
    }

    /// <summary>
    /// Gets or sets the dispatch interval in seconds.
    /// </summary>
    /// <value>
    /// The dispatch interval in seconds.
    /// </value>
    public int DispatchInterval
    {
      get { return _analyticsGlobalConfiguration.DispatchInterval; }
      set { _analyticsGlobalConfiguration.DispatchInterval = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Change notifications come from the library, so a change made through any adapter or directly
    /// on the library is raised here too. The property name is forwarded unchanged, which only
    /// works while the names match on both sides.
    /// </summary>
    private void OnAnalyticsGlobalConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      PropertyChanged.Notify(this, e.PropertyName);
    }

    /// <summary>
    /// This mapping is by member name, not by numeric value, so the two enums may order their
    /// members differently. A new member added to either enum must be added to both switches, or
    /// reading or writing it throws ArgumentOutOfRangeException.
    /// </summary>
    private ServiceLogLevel ToServiceLogLevel(AnalyticsLogLevel logLevel)
    {
      switch (logLevel)
      {
        case AnalyticsLogLevel.None:
          return ServiceLogLevel.None;

        case AnalyticsLogLevel.Minimal:
          return ServiceLogLevel.Minimal;

        case AnalyticsLogLevel.Normal:
          return ServiceLogLevel.Normal;

        case AnalyticsLogLevel.Critical:
          return ServiceLogLevel.Critical;

        default:
          throw new System.ArgumentOutOfRangeException(nameof(logLevel));
      }
    }

    /// <summary>
    /// This switch is the reverse of ToServiceLogLevel and the two must stay symmetric. Otherwise,
    /// setting LogLevel and then reading it back would not give the same value.
    /// </summary>
    private static AnalyticsLogLevel FromServiceLogLevel(ServiceLogLevel serviceLogLevel)
    {
      switch (serviceLogLevel)
      {
        case ServiceLogLevel.None:
          return AnalyticsLogLevel.None;

        case ServiceLogLevel.Minimal:
          return AnalyticsLogLevel.Minimal;

        case ServiceLogLevel.Normal:
          return AnalyticsLogLevel.Normal;

        case ServiceLogLevel.Critical:
          return AnalyticsLogLevel.Critical;

        default:
          throw new System.ArgumentOutOfRangeException(nameof(serviceLogLevel));
      }
    }
    #endregion
  }
}
