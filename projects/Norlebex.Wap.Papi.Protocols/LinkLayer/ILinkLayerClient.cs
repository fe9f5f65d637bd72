/*
 * Declares a protocol endpoint on the link layer: its type, direction, link id, run state and
 * largest message size, plus inbound message handling and cancelling pending responses.
 */
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.Wap.Papi.LinkLayer
{
    public interface ILinkLayerClient
    {
        ILinkLayer LinkLayer { get; }

        PtclTypes Type { get; }

        PtclDirection Direction { get; }

        ClientRunState RunState { get; }

        byte LinkId { get; }

        uint MaxMsgSize { get; }

        void SetRunState(ClientRunState runState, byte linkId, uint maxMsgSize);

        void HandleMessage(IStreamReader msg);

        void CancelPendingResponses(System.Exception reason);
    }
}
