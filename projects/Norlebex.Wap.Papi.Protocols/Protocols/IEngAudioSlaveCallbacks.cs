/*
 * Callbacks for the five incoming engineering audio requests. Each is given the IEngAudioSlave
 * that received it; the request's fields are in msg, and the matching Send method carries the
 * reply.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngAudioSlaveCallbacks : IProtocolCtrlCallbacks
    {
        #region Requests
        void AudioTestReq(IEngAudioSlave sender, EngAudio.AudioTestReq msg);
        void AudioLoopbackTestReq(IEngAudioSlave sender, EngAudio.AudioLoopbackTestReq msg);
        void SetTxLevelVolatileReq(IEngAudioSlave sender, EngAudio.SetTxLevelVolatileReq msg);
        void PlayTTSMessageReq(IEngAudioSlave sender, EngAudio.PlayTTSMessageReq msg);
        void AudioPlayerReq(IEngAudioSlave sender, EngAudio.AudioPlayerReq msg);
        #endregion
    }
}
