/*
 * Declares the battery request callbacks. Each one receives the IIfariBatterySlave that took the
 * request, and its Send...Rsp methods can be used to answer.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariBattery;
    
    public interface IIfariBatterySlaveCallbacks : Common.IProtocolCtrlCallbacks
    {
        void EnableChargerTestModeReq(IIfariBatterySlave sender, EnableChargerTestModeReq msg);
        void GetGasGaugeMonitoringStateReq(IIfariBatterySlave sender, GetGasGaugeMonitoringStateReq msg);
        void CheckChargerStatusReq(IIfariBatterySlave sender, CheckChargerStatusReq msg);
    }
}
