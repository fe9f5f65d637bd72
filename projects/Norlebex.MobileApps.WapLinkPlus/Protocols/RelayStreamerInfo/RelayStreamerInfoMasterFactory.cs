/*
 * Ties the streamer info protocol type to its master. The base class receives a lambda that takes
 * the endpoint and shared lock and builds a RelayStreamerInfoMaster with its own new
 * ProtocolExceptionProtector.
 */
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols;
using static Norlebex.Wap.Papi.Protocols.RelayStreamerInfo;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamerInfo
{
    internal sealed class RelayStreamerInfoMasterFactory : SpecificMasterProtocolFactory<NoCallbacksEndpoint<Norlebex.Wap.Papi.Protocols.IRelayStreamerInfoMaster>, IRelayStreamerInfoMaster>
    {
        public RelayStreamerInfoMasterFactory()
            : base((protocol, wapLock) => new RelayStreamerInfoMaster(protocol, wapLock, new ProtocolExceptionProtector()))
        {
        }

        public override PtclTypes PtclType
        {
            get { return PtclTypes.RelayStreamerInfo; }
        }
    }
}
