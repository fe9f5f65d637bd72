/*
 * Binds the generic ProtocolExtensionProvider to IRelayStreamerMasterExtension1, passing both the
 * device connection and the extension factory to the base, which supplies all behaviour.
 */
using ConnectionInterface = Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink.IWapDeviceConnection;
using Norlebex.MobileApps.WapLinkPlus.Protocols;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    internal sealed class RelayStreamerProtocolExtensionProvider: ProtocolExtensionProvider<IRelayStreamerMasterExtension1>
    {
        public RelayStreamerProtocolExtensionProvider(ConnectionInterface wapDeviceConnection, IProtocolExtensionFactory<IRelayStreamerMasterExtension1> protocolExtensionFactory) 
                : base(wapDeviceConnection, protocolExtensionFactory)
        {}
    }
}
