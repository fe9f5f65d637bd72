/*
 * Handling hooks for the five engineering audio requests and their five responses. Each hook
 * returns a bool telling whether it handled the message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngAudioMessageHandler
    {
        #region Requests
        bool TryHandleAudioTestReq(EngAudio.AudioTestReq msg);
        bool TryHandleAudioLoopbackTestReq(EngAudio.AudioLoopbackTestReq msg);
        bool TryHandleSetTxLevelVolatileReq(EngAudio.SetTxLevelVolatileReq msg);
        bool TryHandlePlayTTSMessageReq(EngAudio.PlayTTSMessageReq msg);
        bool TryHandleAudioPlayerReq(EngAudio.AudioPlayerReq msg);
        #endregion

        #region Responses
        /// <summary>
        /// The response hooks follow the same order as the request hooks above.
        /// </summary>
        bool TryHandleAudioTestRsp(EngAudio.AudioTestRsp msg);
        bool TryHandleAudioLoopbackTestRsp(EngAudio.AudioLoopbackTestRsp msg);
        bool TryHandleSetTxLevelVolatileRsp(EngAudio.SetTxLevelVolatileRsp msg);
        bool TryHandlePlayTTSMessageRsp(EngAudio.PlayTTSMessageRsp msg);
        bool TryHandleAudioPlayerRsp(EngAudio.AudioPlayerRsp msg);
        #endregion
    }
}
