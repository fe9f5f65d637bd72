/*
 * Stream kinds. The names after Euro are aliases, so Phone and BidirectionalCommunication equal
 * HandsFreeProfile, and StreamerLeft equals Tinnitus.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Relay.Stream
{
    public enum StreamType
    {
        Unknown,
        A2dp,
        HandsFreeProfile,
        Jack,
        Euro,
        Tinnitus = Jack,
        Gaming = Euro,
        BidirectionalCommunication = HandsFreeProfile,
        StreamerLeft = Jack,
        StreamerRight = Euro,
        Phone = HandsFreeProfile,
        Tv = A2dp
    }
}
