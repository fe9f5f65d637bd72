/*
 * Sends a custom action request with a 16-bit action id and raw input argument bytes, and returns
 * a pending response.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface ICustomActionMaster : IProtocolCtrl
    {
        #region Messages
        IPendingScalarRequest<CustomAction.ExecuteRsp> SendExecuteReq(int timeout, UInt16 actionId, Byte[] inputArgs);
        #endregion
    }
}
