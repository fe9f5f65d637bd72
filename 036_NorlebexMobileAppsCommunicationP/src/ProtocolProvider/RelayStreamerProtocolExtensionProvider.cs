/*
 * Fixes ProtocolExtensionProvider to IRelayStreamerMasterExtension1, passing the connection and an
 * extension factory to the base; it adds no members.
 */
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    internal sealed class RelayStreamerProtocolExtensionProvider : ProtocolExtensionProvider<IRelayStreamerMasterExtension1>
    {
        public RelayStreamerProtocolExtensionProvider(IWapDeviceConnection wapDeviceConnection, IProtocolExtensionFactory<IRelayStreamerMasterExtension1> protocolExtensionFactory) : base(wapDeviceConnection, protocolExtensionFactory)
        {
        }
    }
}
