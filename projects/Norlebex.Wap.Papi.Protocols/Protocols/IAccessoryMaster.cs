/*
 * Sends requests that set an accessory's unique id, its own type and version, and a custom serial
 * number. Each takes a timeout and returns a pending request typed to the matching response.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IAccessoryMaster : IProtocolCtrl
    {
        #region Messages
        IPendingScalarRequest<Accessory.SetUniqueIdRsp> SendSetUniqueIdReq(int timeout, Byte[] uniqueID);
        IPendingScalarRequest<Accessory.SetAccTypeVersionRsp> SendSetAccTypeVersionReq(int timeout, Byte[] ownType, Byte[] ownVersion);
        IPendingScalarRequest<Accessory.SetSerialNumberCustomRsp> SendSetSerialNumberCustomReq(int timeout, Byte[] serialNumberCustom);
        #endregion
    }
}
