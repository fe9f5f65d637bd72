/*
 * Sends battery engineering replies. The info reply carries one structured value; the counters
 * reply carries separate event, transition and measurement groups plus battery ranges. Each reply
 * also carries an execute result.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngBatterySlave : IProtocolCtrl
    {
        #region Messages
        void SendGetInfoRsp(UInt16 sequenceId, EngBattery.ExecuteResult executeResult, EngBattery.Info info);
        void SendGetCountersRsp(UInt16 sequenceId, EngBattery.ExecuteResult executeResult, EngBattery.EventCounters evenCounters, EngBattery.TransitionCounters transitionCounters, EngBattery.MeasurementCounters measurementCounters, EngBattery.BatteryRanges batteryRanges);
        #endregion
    }
}
