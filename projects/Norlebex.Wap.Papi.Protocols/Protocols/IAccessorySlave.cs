/*
 * Sends the replies to the accessory setter requests. Each carries only a 16-bit sequence id and a
 * status byte, with no further payload.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IAccessorySlave : IProtocolCtrl
    {
        #region Messages
        void SendSetUniqueIdRsp(UInt16 sequenceId, Byte status);
        void SendSetAccTypeVersionRsp(UInt16 sequenceId, Byte status);
        void SendSetSerialNumberCustomRsp(UInt16 sequenceId, Byte status);
        #endregion
    }
}
