/*
 * Defines the answering side of the battery protocol. Each Send...Rsp takes the UInt16 sequenceId
 * and an ExecuteResult, followed by any response payload.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariBattery;
    
    public interface IIfariBatterySlave : IProtocolCtrl
    {
        void SendEnableChargerTestModeRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
        /// <summary>
        /// The gauge readings are fixed-width fields. current_mA is the only signed one, so it can
        /// carry a negative value, and charge_percent fits in a single byte (0–255).
        /// </summary>
        void SendGetGasGaugeMonitoringStateRsp(System.UInt16 sequenceId, ExecuteResult executeResult, System.UInt16 voltage_mV, System.Int16 current_mA, System.UInt16 charge_mAh, System.Byte charge_percent, System.UInt16 temperature_dC);
        void SendCheckChargerStatusRsp(System.UInt16 sequenceId, ExecuteResult executeResult, bool chargerOk);
    }
}
