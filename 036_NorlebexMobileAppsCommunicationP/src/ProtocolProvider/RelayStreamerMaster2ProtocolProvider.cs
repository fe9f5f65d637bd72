/*
 * Public binding of ProtocolProvider to IRelayStreamerMaster2 for a given connection, with no
 * members of its own.
 */
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    public sealed class RelayStreamerMaster2ProtocolProvider : ProtocolProvider<IRelayStreamerMaster2>
    {
        public RelayStreamerMaster2ProtocolProvider(IWapDeviceConnection wapDeviceConnection) : base(wapDeviceConnection)
        {
        }
    }
}
