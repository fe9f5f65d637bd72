/*
 * Responding side of the stream protocol. Callbacks deliver incoming requests and data, and the
 * slave answers with plain response sends that carry the request's sequenceId. The master instead
 * gets pending handles from its sends.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IStreamSlave : IProtocolCtrl
    {
        /// <summary>
        /// The sequenceId passed here is the one from the matching request received in the
        /// callback, and it pairs this response with that request.
        /// </summary>
        void SendGetSupportedTypesRsp(ushort sequenceId,
            Stream.StreamTypeList streamTypes);
        void SendStartRsp(ushort sequenceId,
            Stream.StreamStartStatus status);
        void SendStopRsp(ushort sequenceId);

        /// <summary>
        /// Data indications carry no sequenceId and return nothing, and master and slave both
        /// declare them.
        /// </summary>
        void SendDataInd(Stream.StreamType type,
            Stream.Data data);
    }

    public interface IStreamSlaveCallbacks : IProtocolCtrlCallbacks
    {
        void GetSupportedTypesReq(IStreamSlave sender, Stream.GetSupportedTypesReq msg);
        void StartReq(IStreamSlave sender, Stream.StartReq msg);
        void StopReq(IStreamSlave sender, Stream.StopReq msg);
        void DataInd(IStreamSlave sender, Stream.DataInd msg);
    }
}
