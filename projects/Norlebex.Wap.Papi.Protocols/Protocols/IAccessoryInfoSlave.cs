/*
 * Sends the accessory info and description responses. Each is keyed by a 16-bit sequence id and a
 * status byte, and carries its identity fields as raw byte arrays.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IAccessoryInfoSlave : IProtocolCtrl
    {
        #region Messages
        void SendAccInfoRsp(UInt16 sequenceId, Byte status, Byte[] baseType, Byte[] baseVersion, Byte[] uniqueID, Byte[] ownType, Byte[] ownVersion);
        /// <summary>
        /// Carries every field of the info response, then adds the hardware id, the custom serial
        /// number, the spare version and a flags byte.
        /// </summary>
        void SendAccDescrRsp(UInt16 sequenceId, Byte status, Byte[] baseType, Byte[] baseVersion, Byte[] uniqueID, Byte[] ownType, Byte[] ownVersion, Byte[] hardwareId, Byte[] serialNumberCustom, Byte[] spareVersion, Byte flags);
        #endregion
    }
}
