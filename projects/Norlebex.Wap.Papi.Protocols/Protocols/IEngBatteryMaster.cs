/*
 * Requests battery engineering info and counters; neither request carries any parameter beyond its
 * timeout.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngBatteryMaster : IProtocolCtrl
    {
        #region Messages
        IPendingScalarRequest<EngBattery.GetInfoRsp> SendGetInfoReq(int timeout);
        IPendingScalarRequest<EngBattery.GetCountersRsp> SendGetCountersReq(int timeout);
        #endregion
    }
}
