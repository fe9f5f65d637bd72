using System;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
  /// <inheritdoc cref="IHiFeatureRelayProvider"/>
  public sealed class HiFeatureRelayProvider : IHiFeatureRelayProvider
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="zoomRelay">The zoom relay, not null.</param>
    /// <param name="muteRelay">The mute relay, not null.</param>
    /// <param name="volumeRelay">The volume relay, not null.</param>
    /// <param name="volumeNotificationRelay">The Volume Notification relay, not null.</param>
    /// <exception cref="ArgumentNullException">Thrown if any parameter is null.</exception>
    public HiFeatureRelayProvider(
      IZoomRelay zoomRelay,
      IMuteRelay muteRelay,
      IVolumeRelay volumeRelay,
      IVolumeNotificationRelay volumeNotificationRelay)
    {
      // Each of the four relays is checked in turn, so the first null one named in the exception
      // stops construction.
      _zoomRelay = zoomRelay.ArgumentNotNull("zoomRelay");
      _muteRelay = muteRelay.ArgumentNotNull("muteRelay");
      _volumeRelay = volumeRelay.ArgumentNotNull("volumeRelay");
      _volumeNotificationRelay = volumeNotificationRelay.ArgumentNotNull("volumeNotificationRelay");
    }

    #region ZoomRelay

    /// <summary>
    /// The internal backing field for the Zoom relay.
    /// Initialize in constructor.
    /// </summary>
    private readonly IZoomRelay _zoomRelay;

    /// <inheritdoc />
    public IZoomRelay ZoomRelay
    {
      // Always returns the zoom relay given to the constructor, which is never null.
      get { return _zoomRelay; }
    }

    #endregion ZoomRelay

    #region MuteRelay

    /// <summary>
    /// The internal backing field for the Mute relay.
    /// Initialize in constructor.
    /// </summary>
    private readonly IMuteRelay _muteRelay;

    /// <inheritdoc />
    public IMuteRelay MuteRelay
    {
      // Always returns the mute relay given to the constructor, which is never null.
      get { return _muteRelay; }
    }

    #endregion MuteRelay

    #region VolumeRelay

    /// <summary>
    /// The internal backing field for the Volume relay.
    /// Initialize in constructor.
    /// </summary>
    private readonly IVolumeRelay _volumeRelay;

    /// <inheritdoc />
    public IVolumeRelay VolumeRelay
    {
      // Always returns the volume relay given to the constructor, which is never null.
      get { return _volumeRelay; }
    }

    #endregion VolumeRelay

    #region VolumeNotificationRelay

    /// <summary>
    /// The internal backing field for the volume notification relay.
    /// Initialize in constructor.
    /// </summary>
    private readonly IVolumeNotificationRelay _volumeNotificationRelay;

    /// <inheritdoc />
    public IVolumeNotificationRelay VolumeNotificationRelay
    {
      // Always returns the volume notification relay given to the constructor, which is never
      // null.
      get { return _volumeNotificationRelay; }
    }

    #endregion VolumeNotificationRelay
  }
}
