using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.WapLinkPlus.Protocols;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    /// <summary>
    /// Provides the <see cref="IRelayHiRemoteControlMasterExtension1"/> protocol.
    /// </summary>
    internal sealed class RelayHiRemoteControlProtocolExtensionProvider : ProtocolExtensionProvider<IRelayHiRemoteControlMasterExtension1>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RelayHiRemoteControlProtocolExtensionProvider"/> class.
        /// </summary>
        /// <param name="wapDeviceConnection">The <see cref="IWapDeviceConnection"/>.</param>
        /// <param name="protocolExtensionFactory">The factory for <see cref="IRelayHiRemoteControlMasterExtension1"/> protocols.</param>
        public RelayHiRemoteControlProtocolExtensionProvider(IWapDeviceConnection wapDeviceConnection, IProtocolExtensionFactory<IRelayHiRemoteControlMasterExtension1> protocolExtensionFactory)
            : base(wapDeviceConnection, protocolExtensionFactory)
        {
        }
    }
}
