/*
 * Provider for the IRelayHiRemoteControlMaster2 protocol over a device connection.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider 
{
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2;

    public sealed class RelayHiRemoteControlMaster2ProtocolProvider : ProtocolProvider<IRelayHiRemoteControlMaster2>
    {
        /// <summary>
        /// Adds no behaviour to ProtocolProvider; it only fixes the protocol type and forwards the
        /// connection.
        /// </summary>
        public RelayHiRemoteControlMaster2ProtocolProvider(IWapDeviceConnection wapDeviceConnection) : base(wapDeviceConnection) { }
    }
}
