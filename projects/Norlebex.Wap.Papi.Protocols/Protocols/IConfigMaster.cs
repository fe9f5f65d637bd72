/*
 * Sends configuration reads and writes, addressing items by 16-bit group and item ids. Writes are
 * split into separate begin, item and end requests, and each has its own timeout and pending
 * response.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IConfigMaster : IProtocolCtrl
    {
        #region Messages
        IPendingScalarRequest<Config.ReadItemRsp> SendReadItemReq(int timeout, UInt16 groupId, UInt16 itemId);
        IPendingScalarRequest<Config.WriteBeginRsp> SendWriteBeginReq(int timeout);
        IPendingScalarRequest<Config.WriteItemRsp> SendWriteItemReq(int timeout, UInt16 groupId, UInt16 itemId, Byte[] value);
        IPendingScalarRequest<Config.WriteEndRsp> SendWriteEndReq(int timeout);
        #endregion
    }
}
