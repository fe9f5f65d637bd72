/*
 * Gives access to the zoom, mute and volume relays, plus a separate relay that only reports volume
 * changes.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;


namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
    public interface IHiFeatureRelayProvider
    {
        IZoomRelay ZoomRelay { get; }


        IMuteRelay MuteRelay { get; }


        IVolumeRelay VolumeRelay { get; }


        IVolumeNotificationRelay VolumeNotificationRelay { get; }
    }
}
