/*
 * Produces Relay Streamer master protocols for the endpoint type. It supplies the base factory
 * with a delegate that builds each one, and reports which protocol type it serves.
 */
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols;


namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1
{
    /// <inheritdoc />
    /// <summary>
    ///     WAP protocol factory for the Relay Streamer protocol.
    /// </summary>
    internal sealed class RelayStreamerMasterFactory : SpecificMasterProtocolFactory<RelayStreamerMasterEndPoint, IRelayStreamerMaster>
    {
        /// <summary>
        /// Each call of the delegate builds a new ProtocolExceptionProtector, so no two created
        /// protocols share one; protocol and wapLock are passed straight through.
        /// </summary>
        public RelayStreamerMasterFactory()
            : base((protocol, wapLock) => new RelayStreamerMaster(protocol, wapLock, new ProtocolExceptionProtector()))
        {
        }

        /// <summary>
        /// Ties this factory to the Relay Streamer master protocol type.
        /// </summary>
        public override PtclTypes PtclType { get { return PtclTypes.PTCL_RelayStreamerMaster; } }
    }
}
