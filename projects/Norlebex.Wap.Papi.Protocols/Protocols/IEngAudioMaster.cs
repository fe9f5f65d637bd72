/*
 * Sends engineering audio requests: an audio test, a loopback test, a SetTxLevelVolatile change, a
 * TTS message and an audio player command. Each takes a timeout and returns a pending request
 * typed to its response.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngAudioMaster : IProtocolCtrl
    {
        #region Messages
        /// <summary>
        /// Apart from the timeout, every setting here is a typed enum except txPower, which is a
        /// raw byte.
        /// </summary>
        IPendingScalarRequest<EngAudio.AudioTestRsp> SendAudioTestReq(int timeout, EngAudio.AudioTestInputSource source, EngAudio.HibanWssId wssId, EngAudio.TestMode mode, Byte txPower, EngAudio.Codec codec, EngAudio.ChannelMode channelMode);
        IPendingScalarRequest<EngAudio.AudioLoopbackTestRsp> SendAudioLoopbackTestReq(int timeout, EngAudio.LoopBackInputSource source);
        IPendingScalarRequest<EngAudio.SetTxLevelVolatileRsp> SendSetTxLevelVolatileReq(int timeout, Byte txLevel);
        /// <summary>
        /// The message id and the volume are raw bytes; only the language is typed.
        /// </summary>
        IPendingScalarRequest<EngAudio.PlayTTSMessageRsp> SendPlayTTSMessageReq(int timeout, Byte ttsMsgId, EngAudio.TTSLanguage language, Byte volume);
        IPendingScalarRequest<EngAudio.AudioPlayerRsp> SendAudioPlayerReq(int timeout, EngAudio.AudioPlayerMsg message, Byte volume, EngAudio.AudioPlayerFiles file);
        #endregion
    }
}
