/*
 * Fixes the generic ProtocolProvider to IRelayAisControlMaster for a given connection; the class
 * adds no members of its own.
 */
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    internal sealed class RelayAisControlMasterProtocolProvider : ProtocolProvider<IRelayAisControlMaster>
    {
        public RelayAisControlMasterProtocolProvider(IWapDeviceConnection wapDeviceConnection) : base(wapDeviceConnection)
        {
        }
    }
}
