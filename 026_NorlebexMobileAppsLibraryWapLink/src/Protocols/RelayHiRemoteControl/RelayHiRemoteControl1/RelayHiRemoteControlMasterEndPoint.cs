/*
 * Endpoint for the relay remote-control master protocol. It creates one callbacks object at
 * construction and returns it from ProtocolCtrlCallbacks on every call, so every caller shares the
 * same events.
 */
using Norlebex.Wap.Papi.Protocols;


namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1
{
    internal sealed class RelayHiRemoteControlMasterEndPoint
        : EndpointBase<IRelayHiRemoteControlMaster, IRelayHiRemoteControlMasterCallbacks>
        , IRelayHiRemoteControlMasterEndpoint
    {
        #region Public API Methods

        public RelayHiRemoteControlMasterEndPoint()
        {
            _callbacks = new RelayHiRemoteControlMasterCallbacks();
        }

        #endregion


        /// <summary>
        /// Readonly, so the callbacks object and its event subscriptions stay the same for the
        /// endpoint's lifetime.
        /// </summary>
        private readonly RelayHiRemoteControlMasterCallbacks _callbacks;

        public override IRelayHiRemoteControlMasterCallbacks ProtocolCtrlCallbacks
        {
            get { return _callbacks; }
        }
    }
}
