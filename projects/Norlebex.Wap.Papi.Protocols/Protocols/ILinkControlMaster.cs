/*
 * Defines the master side of link control: pinging, connecting, listing link types, and opening,
 * closing and listing links. These requests return typed IPendingScalarRequest results. Two
 * further members send directly without waiting on a reply.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.LinkControl;
    
    public interface ILinkControlMaster : IProtocolCtrl
    {
        IPendingScalarRequest<PingRsp> SendPingReq(System.Int32 timeout);
        /// <summary>
        /// The flags, llVersion and bufsize values are all unsigned, and llVersion is a single
        /// byte.
        /// </summary>
        IPendingScalarRequest<ConnectRsp> SendConnectReq(System.Int32 timeout, System.UInt32 flags, System.Byte llVersion, System.UInt32 bufsize);
        IPendingScalarRequest<GetLinkTypesRsp> SendGetLinkTypesReq(System.Int32 timeout);
        /// <summary>
        /// A link is addressed by a one-byte linkId (0–255), and the same id is passed to
        /// SendCloseLinkReq.
        /// </summary>
        IPendingScalarRequest<OpenLinkRsp> SendOpenLinkReq(System.Int32 timeout, System.Byte linkId, PtclTypes linkType, PtclDirection direction);
        IPendingScalarRequest<CloseLinkRsp> SendCloseLinkReq(System.Int32 timeout, System.Byte linkId);
        IPendingScalarRequest<GetOpenLinksRsp> SendGetOpenLinksReq(System.Int32 timeout);
        /// <summary>
        /// These two members return void and take no timeout. SendPingRsp can answer a PingReq
        /// delivered through ILinkControlMasterCallbacks.
        /// </summary>
        void SendPingRsp(System.UInt16 sequenceId);
        void SendDisconnectedInd(System.UInt32 flags);
    }
}
