/*
 * Handling hooks for the crash info request and response, plus the reset indication. Each returns
 * whether it handled the message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngCrashHandlerMessageHandler
    {
        #region Requests
        bool TryHandleGetInfoReq(EngCrashHandler.GetInfoReq msg);
        #endregion

        #region Responses
        bool TryHandleGetInfoRsp(EngCrashHandler.GetInfoRsp msg);
        #endregion

        #region Indications
        bool TryHandleResetInfoInd(EngCrashHandler.ResetInfoInd msg);
        #endregion
    }
}
