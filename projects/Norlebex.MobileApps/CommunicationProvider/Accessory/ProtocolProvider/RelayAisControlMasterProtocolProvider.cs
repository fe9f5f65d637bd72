/*
 * Binds the generic ProtocolProvider to the IRelayAisControlMaster protocol, passing the device
 * connection to the base; all behaviour comes from the base class.
 */
using Norlebex.MobileApps.WapLinkPlus.Protocols;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl;

using IWapDeviceConnection = Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink.IWapDeviceConnection;
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    internal sealed class RelayAisControlMasterProtocolProvider: ProtocolProvider<IRelayAisControlMaster>
    {
        public RelayAisControlMasterProtocolProvider(IWapDeviceConnection wapDeviceConnection)
                : base(wapDeviceConnection)
        {}
    }
}
