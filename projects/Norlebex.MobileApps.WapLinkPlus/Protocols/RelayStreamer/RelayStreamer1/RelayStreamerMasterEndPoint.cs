/*
 * Endpoint for the RelayStreamer master protocol that owns one callbacks object, created in the
 * constructor and handed out through ProtocolCtrlCallbacks.
 */
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1
{
    internal sealed class RelayStreamerMasterEndPoint :
        EndpointBase<Norlebex.Wap.Papi.Protocols.IRelayStreamerMaster, IRelayStreamerMasterCallbacks>
    {
        #region Constructor

        public RelayStreamerMasterEndPoint()
        {
            _callbacks = new RelayStreamerMasterCallbacks();
        }
        #endregion Constructor

        #region Fields

        /// <summary>
        /// Being readonly and set once, every read of ProtocolCtrlCallbacks returns this same
        /// instance, so KeyActionOccurred subscriptions made on it stay attached.
        /// </summary>
        private readonly RelayStreamerMasterCallbacks _callbacks;

        #endregion Fields

        #region Properties

        public override IRelayStreamerMasterCallbacks ProtocolCtrlCallbacks
        {
            get { return _callbacks; }
        }

        #endregion Properties
    }
}
