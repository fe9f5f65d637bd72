using Norlebex.Wap.Papi.Library.Base;
using Norlebex.Wap.Papi.Library.Common;
using Norlebex.MobileApps.Library.Base;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2
{
    /// <summary>
    /// Implements the master end of the RelayStreamer-2 protocol.
    /// </summary>
    internal sealed class RelayStreamerMaster2EndPoint : EndpointBase<IRelayStreamer_2Master, IRelayStreamerMaster2Callbacks>
    {
        /// <summary>
        /// Readonly and set only in the constructor, so it is never null after construction.
        /// </summary>
        private readonly RelayStreamerMaster2Callbacks  _callbacks;

        /// <summary>
        /// Constructor
        /// </summary>
        public RelayStreamerMaster2EndPoint()
        {
            _callbacks = new RelayStreamerMaster2Callbacks();
        }

        /// <summary>
        /// Used to send responses.
        /// </summary>
        public override IRelayStreamerMaster2Callbacks ProtocolCtrlCallbacks
        {
            // Returns the same instance on every get, so replies from the protocol layer always go
            // through the one callbacks object made at construction.
            get { return _callbacks; }
        }
    }
}
