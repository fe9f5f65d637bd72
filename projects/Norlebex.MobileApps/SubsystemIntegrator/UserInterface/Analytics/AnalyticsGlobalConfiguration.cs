using System.ComponentModel;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.UserInterface.Analytics;

using IAnalyticsLibraryConfiguration = Norlebex.MobileApps.Analytics.IAnalyticsGlobalConfiguration;

namespace Norlebex.MobileApps.SubsystemIntegrator.UserInterface.Analytics
{
  /// <summary>
  /// An implementation of <see cref="IAnalyticsGlobalConfiguration"/>.
  /// </summary>
  public sealed class AnalyticsGlobalConfiguration : IAnalyticsGlobalConfiguration, INotifyPropertyChanged
  {
    #region Fields

    /// <summary>
    /// Only OptOut is exposed to the user-interface layer, and it writes through to the shared
    /// library configuration.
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
      // No notifications are taken from the library here. Changes made elsewhere, for example
      // through the model-services adapter, are not raised by this class.
      _analyticsGlobalConfiguration = analyticsGlobalConfiguration;
    }

    #endregion

    #region IAnalyticsGlobalConfiguration

    /// <summary>
    /// Gets or sets a value indicating whether to enable or disable opt-out handling in google analytics accordingly to european law.
    /// </summary>
    /// <value>
    /// <c>true</c> if opt out; otherwise, <c>false</c>.
    /// </value>
    public bool OptOut
    {
      get { return _analyticsGlobalConfiguration.OptOut; }
      set
      {
        // The comparison suppresses redundant writes and duplicate PropertyChanged events when the
        // value is set again unchanged.
        if (_analyticsGlobalConfiguration.OptOut != value)
        {
          _analyticsGlobalConfiguration.OptOut = value;
          // This notification fires only for changes made through this setter.
          PropertyChanged.Notify(this, "OptOut");
        }
      }
    }

    #endregion
  }
}
