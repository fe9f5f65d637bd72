/*
 * Splits the stream relays into three roles: querying stream information, controlling streams, and
 * receiving stream notifications.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;


namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
    public interface IStreamRelayProvider
    {
        IStreamQueryRelay StreamQueryRelay { get; }


        IStreamControlRelay StreamControlRelay { get; }


        IStreamNotificationRelay StreamNotificationRelay { get; }
    }
}
