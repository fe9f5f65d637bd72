namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1
{
    using Norlebex.Wap.Papi.Protocols;

    /// <summary>
    /// The end point implementation for this protocol.
    /// </summary>
    internal sealed class RelayHiRemoteControlMasterEndPoint : 
        EndpointBase<Norlebex.Wap.Papi.Protocols.IRelayHiRemoteControlMaster, RelayHiRemoteControlMasterCallbacks>,
        IRelayHiRemoteControlMasterEndpoint
    {
        /// <summary>
        /// One callbacks instance per endpoint, created once, so listeners attached to it keep
        /// receiving notices for the endpoint's lifetime.
        /// </summary>
        private readonly RelayHiRemoteControlMasterCallbacks _callbacks;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayHiRemoteControlMasterEndPoint"/> class.
        /// </summary>
        public RelayHiRemoteControlMasterEndPoint()
        {
            _callbacks = new RelayHiRemoteControlMasterCallbacks();
        }

        #region Overrides of EndpointBase<IRelayHiRemoteControlMaster, IRelayHiRemoteControlMasterCallbacks>

        /// <summary>
        /// Always returns that same instance, never a new one per call.
        /// </summary>
        public override RelayHiRemoteControlMasterCallbacks ProtocolCtrlCallbacks
        {
            get { return _callbacks; }
        }
        #endregion
    }
}
