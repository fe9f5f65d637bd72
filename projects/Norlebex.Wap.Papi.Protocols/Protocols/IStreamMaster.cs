/*
 * Controller side of the stream protocol. It sends requests that return pending handles typed by
 * their response, and it pushes data indications. Incoming data indications reach it through
 * callbacks registered via IProtocolCtrl.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IStreamMaster : IProtocolCtrl
    {
        /// <summary>
        /// Each request takes a timeout, and its response is read through Get on the returned
        /// handle rather than returned directly.
        /// </summary>
        IPendingScalarRequest<Stream.GetSupportedTypesRsp> SendGetSupportedTypesReq(int timeout);
        IPendingScalarRequest<Stream.StartRsp> SendStartReq(int timeout,
            Stream.StreamType type);
        IPendingScalarRequest<Stream.StopRsp> SendStopReq(int timeout,
            Stream.StreamType type);

        void SendDataInd(Stream.StreamType type,
            Stream.Data data);
    }

    public interface IStreamMasterCallbacks : IProtocolCtrlCallbacks
    {
        void DataInd(IStreamMaster sender, Stream.DataInd msg);
    }
}
