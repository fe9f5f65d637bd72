/*
 * Requests crash info and returns a pending response for it; also sends a reset indication, which
 * returns nothing to await.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngCrashHandlerMaster : IProtocolCtrl
    {
        #region Messages
        IPendingScalarRequest<EngCrashHandler.GetInfoRsp> SendGetInfoReq(int timeout);
        void SendResetInfoInd();
        #endregion
    }
}
