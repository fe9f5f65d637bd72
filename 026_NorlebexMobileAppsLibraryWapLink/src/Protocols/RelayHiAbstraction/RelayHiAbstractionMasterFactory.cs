/*
 * Builds the relay HI abstraction master. The base factory receives a delegate that wraps each
 * endpoint and lock in a new RelayHiAbstractionMaster, each with its own new
 * ProtocolExceptionProtector. PtclType tags the factory with RelayHiAbstraction.
 */
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.RelayHiAbstraction;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiAbstraction
{
    internal sealed class RelayHiAbstractionMasterFactory : SpecificMasterProtocolFactory<NoCallbacksEndpoint<Norlebex.Wap.Papi.Protocols.IRelayHiAbstractionMaster>, IRelayHiAbstractionMaster>
    {
        public RelayHiAbstractionMasterFactory() :
            base((protocol,wapLock) => new RelayHiAbstractionMaster(protocol, wapLock, new ProtocolExceptionProtector()))
        {
        }

        public override PtclTypes PtclType
        {
            get
            {
                return PtclTypes.RelayHiAbstraction;
            }
        }
    }
}
