/*
 * Endpoint for protocol controls that take no callbacks: it fits into EndpointBase but always
 * reports null as its callback object.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.WapLinkPlus
{
    internal sealed class NoCallbacksEndpoint<TProtocolCtrl> : EndpointBase<TProtocolCtrl, IProtocolCtrlCallbacks> where TProtocolCtrl : class, IProtocolCtrl
    {
        public override IProtocolCtrlCallbacks ProtocolCtrlCallbacks
        {
            get
            {
                return null;
            }
        }
    }
}
