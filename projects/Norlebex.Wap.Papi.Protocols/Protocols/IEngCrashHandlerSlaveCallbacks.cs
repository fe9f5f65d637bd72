/*
 * Callbacks for the crash info request and the reset indication, both grouped as requests. The
 * slave offers a reply only for the info request.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngCrashHandlerSlaveCallbacks : IProtocolCtrlCallbacks
    {
        #region Requests
        void GetInfoReq(IEngCrashHandlerSlave sender, EngCrashHandler.GetInfoReq msg);
        void ResetInfoInd(IEngCrashHandlerSlave sender, EngCrashHandler.ResetInfoInd msg);
        #endregion
    }
}
