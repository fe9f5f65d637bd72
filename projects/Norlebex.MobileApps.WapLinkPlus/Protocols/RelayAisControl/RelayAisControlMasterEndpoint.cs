/*
 * Endpoint for the AIS control master protocol; it creates one RelayAisControlMasterCallbacks
 * object when built and returns that same instance each time ProtocolCtrlCallbacks is read.
 */
using Norlebex.MobileApps.Core;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl
{
    internal sealed class RelayAisControlMasterEndpoint : EndpointBase<Norlebex.Wap.Papi.Protocols.IRelayAisControlMaster, IRelayAisControlMasterCallbacks>, IRelayAisControlMasterEndpoint
    {
        private readonly RelayAisControlMasterCallbacks _callbacks;

        public RelayAisControlMasterEndpoint()
        {
            _callbacks = new RelayAisControlMasterCallbacks();
        }

        public override IRelayAisControlMasterCallbacks ProtocolCtrlCallbacks {  get { return _callbacks; } }
    }
}
