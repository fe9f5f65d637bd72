/*
 * Replies to an execute request with its sequence id, a result code and the raw output argument
 * bytes.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface ICustomActionSlave : IProtocolCtrl
    {
        #region Messages
        void SendExecuteRsp(UInt16 sequenceId, CustomAction.ExecuteResult result, Byte[] outputArgs);
        #endregion
    }
}
