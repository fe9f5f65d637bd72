/*
 * Factory that reports PtclTypes.RelayStreamer as its protocol type and creates
 * RelayStreamerMaster objects for RelayStreamerMasterEndPoint.
 */
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1
{
    internal sealed class RelayStreamerMasterFactory :
        SpecificMasterProtocolFactory<RelayStreamerMasterEndPoint, IRelayStreamerMaster>
    {
        #region Constructor

        /// <summary>
        /// Each call of the delegate builds a new RelayStreamerMaster from the given protocol and
        /// lock, with its own ProtocolExceptionProtector.
        /// </summary>
        public RelayStreamerMasterFactory() : base(
            (protocol, wapLock) => new RelayStreamerMaster(protocol, wapLock, new ProtocolExceptionProtector()))
        {
        }

        #endregion Constructor

        #region Properties

        public override PtclTypes PtclType
        {
            get { return PtclTypes.RelayStreamer; }
        }

        #endregion Properties
    }
}
