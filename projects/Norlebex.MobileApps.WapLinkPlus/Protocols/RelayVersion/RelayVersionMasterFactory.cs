/*
 * Supplies the PtclTypes.RelayVersion protocol: the base factory receives a lambda that builds a
 * RelayVersionMaster from an endpoint and lock.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayVersion
{
    using Norlebex.MobileApps.Core.Threading;
    using Norlebex.MobileApps.WapLinkPlus;
    using Norlebex.Wap.Papi.Protocols;

    using RelayVersionMasterProtocol = Norlebex.Wap.Papi.Protocols.IRelayVersionMaster;

	internal sealed class RelayVersionMasterFactory
        : SpecificMasterProtocolFactory<NoCallbacksEndpoint<RelayVersionMasterProtocol>, IRelayVersionMaster>
    {
        public RelayVersionMasterFactory()
            : base((protocol, wapLock) => new RelayVersionMaster(protocol, wapLock, new ProtocolExceptionProtector()))
        {
        }

        public override PtclTypes PtclType
        {
            get
            {
                return PtclTypes.RelayVersion;
            }
        }
    }
}
