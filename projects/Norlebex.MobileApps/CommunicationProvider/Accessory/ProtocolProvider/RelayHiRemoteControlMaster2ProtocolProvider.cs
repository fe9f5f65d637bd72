using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    /// <summary>
    /// Provides the <see cref="IRelayHiRemoteControlMaster2"/> protocol.
    /// </summary>
    public sealed class RelayHiRemoteControlMaster2ProtocolProvider : ProtocolProvider<IRelayHiRemoteControlMaster2>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RelayHiRemoteControlMaster2ProtocolProvider"/> class.
        /// </summary>
        /// <param name="wapDeviceConnection">The <see cref="IWapDeviceConnection"/>.</param>
        public RelayHiRemoteControlMaster2ProtocolProvider(IWapDeviceConnection wapDeviceConnection)
            : base(wapDeviceConnection)
        {
        }
    }
}
