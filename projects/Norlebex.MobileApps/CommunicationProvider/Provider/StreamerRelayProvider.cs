using System;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
  /// <inheritdoc cref="IStreamerRelayProvider"/>
  public sealed class StreamerRelayProvider : IStreamerRelayProvider
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="streamerBatteryNotificationRelay"><see cref="IStreamerBatteryNotificationRelay"/></param>
    /// <param name="streamerBatteryStatusRelay"><see cref="IStreamerBatteryStatusRelay"/></param>
    /// <param name="streamerConfigurationRelay"><see cref="IStreamerConfigurationRelay"/></param>
    /// <param name="streamerConnectivityRelay"><see cref="IStreamerConnectivityRelay"/></param>
    /// <exception cref="ArgumentNullException">Thrown if any parameter is null.</exception>
    public StreamerRelayProvider(
      IStreamerBatteryNotificationRelay streamerBatteryNotificationRelay,
      IStreamerBatteryStatusRelay streamerBatteryStatusRelay,
      IStreamerConfigurationRelay streamerConfigurationRelay,
      IStreamerConnectivityRelay streamerConnectivityRelay)
    {
      // Each relay is checked as it is assigned, so an instance is never built with a missing
      // relay.
      _streamerBatteryNotificationRelay = streamerBatteryNotificationRelay
        .ArgumentNotNull("streamerBatteryNotificationRelay");
      _streamerBatteryStatusRelay = streamerBatteryStatusRelay
        .ArgumentNotNull("streamerBatteryStatusRelay");
      // The name passed for the null check starts with an upper-case letter, unlike the parameter,
      // so the exception shows that spelling.
      _streamerConfigurationRelay = streamerConfigurationRelay
        .ArgumentNotNull("StreamerConfigurationRelay");
      // Uses the same upper-case name spelling as the configuration relay check above.
      _streamerConnectivityRelay = streamerConnectivityRelay
        .ArgumentNotNull("StreamerConnectivityRelay");
    }

    #region StreamerBatteryNotificationRelay

    /// <summary>
    /// The internal backing field for the streamer battery notification relay.
    /// Initialize in constructor.
    /// </summary>
    private readonly IStreamerBatteryNotificationRelay _streamerBatteryNotificationRelay;

    /// <inheritdoc />
    public IStreamerBatteryNotificationRelay StreamerBatteryNotificationRelay
    {
      // Always the constructor's instance; the field is readonly, so the getter never returns
      // null.
      get { return _streamerBatteryNotificationRelay; }
    }

    #endregion StreamerBatteryNotificationRelay

    #region StreamerBatteryStatusRelay

    /// <summary>
    /// The internal backing field for the streamer battery status relay.
    /// Initialize in constructor.
    /// </summary>
    private readonly IStreamerBatteryStatusRelay _streamerBatteryStatusRelay;

    /// <inheritdoc />
    public IStreamerBatteryStatusRelay StreamerBatteryStatusRelay
    {
      // Always returns the status relay given to the constructor, which is never null.
      get { return _streamerBatteryStatusRelay; }
    }

    #endregion StreamerBatteryStatusRelay

    #region StreamerConfigurationRelay

    /// <summary>
    /// The internal backing field for the streamer configuration relay.
    /// Initialize in constructor.
    /// </summary>
    private readonly IStreamerConfigurationRelay _streamerConfigurationRelay;

    /// <inheritdoc />
    public IStreamerConfigurationRelay StreamerConfigurationRelay
    {
      // Always returns the configuration relay given to the constructor, which is never null.
      get { return _streamerConfigurationRelay; }
    }

    #endregion StreamerConfigurationRelay

    #region StreamerConnectivityRelay

    /// <summary>
    /// The internal backing field for the streamer connectivity relay.
    /// Initialize in constructor.
    /// </summary>
    private readonly IStreamerConnectivityRelay _streamerConnectivityRelay;

    /// <inheritdoc />
    public IStreamerConnectivityRelay StreamerConnectivityRelay
    {
      // Always returns the connectivity relay given to the constructor, which is never null.
      get { return _streamerConnectivityRelay; }
    }

    #endregion StreamerConnectivityRelay
  }
}
