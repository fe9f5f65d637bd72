namespace Norlebex.Wap.Papi.Protocols
{
    using IfariWipro;
    
    /// <summary>
    /// Wipro request callbacks; reply through sender.
    /// </summary>
    public interface IIfariWiproSlaveCallbacks : Common.IProtocolCtrlCallbacks
    {
        void EnableTestModeReq(IIfariWiproSlave sender, EnableTestModeReq msg);
        void ContinuousWaveTxReq(IIfariWiproSlave sender, ContinuousWaveTxReq msg);
        void HighBandwidthPingReq(IIfariWiproSlave sender, HighBandwidthPingReq msg);
    }
}
