/*
 * Per-message hooks for the stream protocol, one for each request, response and indication type.
 * Each returns a bool which, in the Try naming style, reports whether the message was handled.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IStreamMessageHandler
    {
        bool TryHandleGetSupportedTypesReq(Stream.GetSupportedTypesReq msg);
        bool TryHandleStartReq(Stream.StartReq msg);
        bool TryHandleStopReq(Stream.StopReq msg);
        bool TryHandleGetSupportedTypesRsp(Stream.GetSupportedTypesRsp msg);
        bool TryHandleStartRsp(Stream.StartRsp msg);
        bool TryHandleStopRsp(Stream.StopRsp msg);
        bool TryHandleDataInd(Stream.DataInd msg);
    }
}
