/*
 * Callbacks for incoming battery info and counters requests. Each is given the IEngBatterySlave
 * that received it, for sending the reply.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngBatterySlaveCallbacks : IProtocolCtrlCallbacks
    {
        #region Requests
        void GetInfoReq(IEngBatterySlave sender, EngBattery.GetInfoReq msg);
        void GetCountersReq(IEngBatterySlave sender, EngBattery.GetCountersReq msg);
        #endregion
    }
}
