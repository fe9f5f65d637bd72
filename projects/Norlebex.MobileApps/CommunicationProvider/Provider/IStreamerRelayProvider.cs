/*
 * Groups the streamer relays: battery change notifications, battery status read on request,
 * streamer configuration, and connectivity checks.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;


namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
    public interface IStreamerRelayProvider
    {
        IStreamerBatteryNotificationRelay StreamerBatteryNotificationRelay { get; }


        IStreamerBatteryStatusRelay StreamerBatteryStatusRelay { get; }


        IStreamerConfigurationRelay StreamerConfigurationRelay { get; }


        IStreamerConnectivityRelay StreamerConnectivityRelay { get; }
    }
}
