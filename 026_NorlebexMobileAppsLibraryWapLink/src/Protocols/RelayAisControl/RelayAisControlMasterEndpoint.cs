/*
 * Protocol endpoint that creates one RelayAisControlMasterCallbacks when it is constructed and
 * returns that same instance every time ProtocolCtrlCallbacks is read.
 */
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl
{
    /// <summary>
    /// Implementation of the RelayAisControlMaster Protocol endpoint
    /// </summary>
    internal sealed class RelayAisControlMasterEndpoint : EndpointBase<IRelayAisControlMaster, IRelayAisControlMasterCallbacks>, IRelayAisControlMasterEndpoint
    {
        /// <summary>
        /// Readonly, so the callbacks object stays fixed for the endpoint's lifetime.
        /// </summary>
        private readonly RelayAisControlMasterCallbacks _callbacks;

        public RelayAisControlMasterEndpoint()
        {
            _callbacks = new RelayAisControlMasterCallbacks();
        }

        public override IRelayAisControlMasterCallbacks ProtocolCtrlCallbacks
        {
            get { return _callbacks; }
        }
    }
}
