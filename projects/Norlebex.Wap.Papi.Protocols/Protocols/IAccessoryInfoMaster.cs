/*
 * Sends accessory info and description requests; each takes a timeout and returns a pending
 * request typed to its matching response.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IAccessoryInfoMaster : IProtocolCtrl
    {
        #region Messages
        IPendingScalarRequest<AccessoryInfo.AccInfoRsp> SendAccInfoReq(int timeout);
        IPendingScalarRequest<AccessoryInfo.AccDescrRsp> SendAccDescrReq(int timeout);
        #endregion
    }
}
