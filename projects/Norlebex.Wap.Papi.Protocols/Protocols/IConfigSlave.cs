/*
 * Sends configuration replies keyed by a 16-bit sequence id. A read reply carries a result code
 * plus the value bytes, while the write-begin reply carries no result at all.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IConfigSlave : IProtocolCtrl
    {
        #region Messages
        void SendReadItemRsp(UInt16 sequenceId, Config.ReadResult result, Byte[] value);
        void SendWriteBeginRsp(UInt16 sequenceId);
        void SendWriteItemRsp(UInt16 sequenceId, Config.WriteResult result);
        void SendWriteEndRsp(UInt16 sequenceId, Config.WriteEndResult result);
        #endregion
    }
}
