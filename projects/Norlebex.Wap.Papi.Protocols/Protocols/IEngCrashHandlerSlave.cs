/*
 * Replies to a crash info request with the sequence id and the info, without an execute result.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngCrashHandlerSlave : IProtocolCtrl
    {
        #region Messages
        void SendGetInfoRsp(UInt16 sequenceId, EngCrashHandler.Info info);
        #endregion
    }
}
