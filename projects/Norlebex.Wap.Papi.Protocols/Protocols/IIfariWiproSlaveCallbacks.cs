/*
 * Declares the Wipro request callbacks. Each callback receives the IIfariWiproSlave that took the
 * request.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariWipro;
    
    public interface IIfariWiproSlaveCallbacks : Common.IProtocolCtrlCallbacks
    {
        void EnableTestModeReq(IIfariWiproSlave sender, EnableTestModeReq msg);
        void ContinuousWaveTxReq(IIfariWiproSlave sender, ContinuousWaveTxReq msg);
        void HighBandwidthPingReq(IIfariWiproSlave sender, HighBandwidthPingReq msg);
    }
}
