/*
 * Binds the generic ProtocolProvider to the IRelayStreamerMaster2 protocol through aliases,
 * passing the device connection to the base, which holds all behaviour.
 */
using Connection = Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink.IWapDeviceConnection;

using RelayStreamerMaster2 = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2.IRelayStreamerMaster2;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    public sealed class RelayStreamerMaster2ProtocolProvider: ProtocolProvider<RelayStreamerMaster2>
    {
        public RelayStreamerMaster2ProtocolProvider(Connection wapDeviceConnection) 
                : base(wapDeviceConnection)
        {}
    }
}
