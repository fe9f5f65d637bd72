/*
 * Binds ProtocolExtensionProvider to IRelayHiRemoteControlMasterExtension1. Support checks give
 * false on ConnectionException. Instance creation gives the default value when the device is not
 * connected or a WapLinkPlusException occurs.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;

    internal sealed class RelayHiRemoteControlProtocolExtensionProvider : ProtocolExtensionProvider<IRelayHiRemoteControlMasterExtension1>
    {
        public RelayHiRemoteControlProtocolExtensionProvider(
            IWapDeviceConnection wapDeviceConnection,
            IProtocolExtensionFactory<IRelayHiRemoteControlMasterExtension1> protocolExtensionFactory)
            : base(wapDeviceConnection, protocolExtensionFactory)
        {
        }
    }
}
