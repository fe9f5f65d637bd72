/*
 * Sends engineering audio replies; each carries the sequence id and an execute result.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngAudioSlave : IProtocolCtrl
    {
        #region Messages
        /// <summary>
        /// Only the audio test reply adds a second, test-specific result alongside the execute
        /// result.
        /// </summary>
        void SendAudioTestRsp(UInt16 sequenceId, EngAudio.ExecuteResult executeResult, EngAudio.AudioTestResult result);
        void SendAudioLoopbackTestRsp(UInt16 sequenceId, EngAudio.ExecuteResult executeResult);
        void SendSetTxLevelVolatileRsp(UInt16 sequenceId, EngAudio.ExecuteResult executeResult);
        void SendPlayTTSMessageRsp(UInt16 sequenceId, EngAudio.ExecuteResult executeResult);
        void SendAudioPlayerRsp(UInt16 sequenceId, EngAudio.ExecuteResult executeResult);
        #endregion
    }
}
