/*
 * Builds RelayStreamer_2 master protocol objects. The base factory gets a delegate that wraps each
 * protocol and lock in a new RelayStreamerMaster2 with its own ProtocolExceptionProtector, and
 * PtclType reports RelayStreamer_2.
 */
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2
{
    /// <summary>
    /// Factory of RelayStreamer master V2 protocol.
    /// </summary>
    internal sealed class RelayStreamerMaster2Factory : SpecificMasterProtocolFactory<RelayStreamerMaster2EndPoint, IRelayStreamerMaster2>
    {
        public RelayStreamerMaster2Factory()
            : base((protocol, wapLock) => new RelayStreamerMaster2(protocol, wapLock, new ProtocolExceptionProtector()))
        {
        }

        public override PtclTypes PtclType
        {
            get { return PtclTypes.RelayStreamer_2; }
        }
    }
}
