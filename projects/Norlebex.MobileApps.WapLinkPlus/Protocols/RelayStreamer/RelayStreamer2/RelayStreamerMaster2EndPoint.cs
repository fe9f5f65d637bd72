/*
 * Gives this endpoint one RelayStreamerMaster2Callbacks object, built in the constructor and
 * exposed as its protocol control callbacks.
 */
using Norlebex.Wap.Papi.Protocols;
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2
{
    internal sealed class RelayStreamerMaster2EndPoint : EndpointBase<IRelayStreamer_2Master, IRelayStreamerMaster2Callbacks>
    {
        private readonly RelayStreamerMaster2Callbacks _callbacks;

        public RelayStreamerMaster2EndPoint()
        {
            _callbacks = new RelayStreamerMaster2Callbacks();
        }

        /// <summary>
        /// Every read returns the same instance, so all callers share one callbacks object for this
        /// endpoint's lifetime.
        /// </summary>
        public override IRelayStreamerMaster2Callbacks ProtocolCtrlCallbacks { get { return _callbacks; } }
    }
}
