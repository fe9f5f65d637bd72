using System;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
  /// <inheritdoc cref="IStreamRelayProvider"/>
  public sealed class StreamRelayProvider : IStreamRelayProvider
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="streamQueryRelay"><see cref="IStreamQueryRelay"/></param>
    /// <param name="streamControlRelay"><see cref="IStreamControlRelay"/></param>
    /// <param name="streamNotificationRelay"><see cref="IStreamNotificationRelay"/></param>
    /// <exception cref="ArgumentNullException">Thrown if any parameter is null.</exception>
    public StreamRelayProvider(
      IStreamQueryRelay streamQueryRelay,
      IStreamControlRelay streamControlRelay,
      IStreamNotificationRelay streamNotificationRelay)
    {
      // Query, control and notification relays are all required; the first null one throws
      // ArgumentNullException.
      _streamQueryRelay = streamQueryRelay.ArgumentNotNull("streamQueryRelay");
      _streamControlRelay = streamControlRelay.ArgumentNotNull("streamControlRelay");
      _streamNotificationRelay = streamNotificationRelay.ArgumentNotNull("streamNotificationRelay");
    }

    #region StreamQueryRelay

    /// <summary>
    /// The internal backing field for the <see cref="StreamQueryRelay"/>.
    /// Initialize in constructor.
    /// </summary>
    private readonly IStreamQueryRelay _streamQueryRelay;

    /// <inheritdoc />
    public IStreamQueryRelay StreamQueryRelay
    {
      // Always returns the query relay given to the constructor, which is never null.
      get { return _streamQueryRelay; }
    }

    #endregion StreamQueryRelay
    
    #region StreamControlRelay

    /// <summary>
    /// The internal backing field for the <see cref="StreamControlRelay" />.
    /// Initialize in constructor.
    /// </summary>
    private readonly IStreamControlRelay _streamControlRelay;

    /// <inheritdoc />
    public IStreamControlRelay StreamControlRelay
    {
      // Always returns the control relay given to the constructor, which is never null.
      get { return _streamControlRelay; }
    }

    #endregion StreamControlRelay

    #region StreamNotificationRelay

    /// <summary>
    /// The internal backing field for the <see cref="StreamNotificationRelay" />.
    /// Initialize in constructor.
    /// </summary>
    private readonly IStreamNotificationRelay _streamNotificationRelay;

    /// <inheritdoc />
    public IStreamNotificationRelay StreamNotificationRelay
    {
      // Always returns the notification relay given to the constructor, which is never null.
      get { return _streamNotificationRelay; }
    }

    #endregion StreamNotificationRelay
  }
}
