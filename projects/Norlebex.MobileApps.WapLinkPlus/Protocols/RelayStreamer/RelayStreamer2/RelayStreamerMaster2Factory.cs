/*
 * Binds the RelayStreamer_2 protocol type to the generic master factory, so that protocol's
 * endpoints get a RelayStreamerMaster2.
 */
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2
{
    internal sealed class RelayStreamerMaster2Factory : SpecificMasterProtocolFactory<RelayStreamerMaster2EndPoint, IRelayStreamerMaster2>
    {
        #region Constructors

        public RelayStreamerMaster2Factory()
            : base((protocol, wapLock) => new RelayStreamerMaster2(protocol, wapLock, new ProtocolExceptionProtector()))
        {
        }

        #endregion

        public override PtclTypes PtclType { get { return PtclTypes.RelayStreamer_2; } }
    }
}
