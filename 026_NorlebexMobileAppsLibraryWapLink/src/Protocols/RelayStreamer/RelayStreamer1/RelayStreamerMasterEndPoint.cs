/*
 * Wraps a master Relay Streamer endpoint. It builds its callbacks object once, at construction,
 * and returns that same instance whenever ProtocolCtrlCallbacks is read.
 */
using Norlebex.Wap.Papi.Protocols;


namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1
{
    /// <summary>
    ///     Encapsulates a master WAP protocol.
    /// </summary>
    internal sealed class RelayStreamerMasterEndPoint : EndpointBase<Norlebex.Wap.Papi.Protocols.IRelayStreamerMaster, IRelayStreamerMasterCallbacks>
    {
        /// <summary>
        /// Held as the concrete type, so KeyActionOccurred stays reachable; the property hands it
        /// out only as the interface.
        /// </summary>
        private readonly RelayStreamerMasterCallbacks _callbacks;

        public RelayStreamerMasterEndPoint()
        {
            this._callbacks = new RelayStreamerMasterCallbacks();
        }

        public override IRelayStreamerMasterCallbacks ProtocolCtrlCallbacks
        {
            get { return this._callbacks; }
        }
    }
}
