/*
 * Declares the Marconi request callbacks, one for each of the nine requests. Each callback
 * receives the IIfariMarconiSlave that took the request and the decoded message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariMarconi;
    
    public interface IIfariMarconiSlaveCallbacks : Common.IProtocolCtrlCallbacks
    {
        void EnableTestModeReq(IIfariMarconiSlave sender, EnableTestModeReq msg);
        void ContinuousWaveTxReq(IIfariMarconiSlave sender, ContinuousWaveTxReq msg);
        void BerTxReq(IIfariMarconiSlave sender, BerTxReq msg);
        void BerRxReq(IIfariMarconiSlave sender, BerRxReq msg);
        /// <summary>
        /// As with the message handler, the Send in these two callback names is part of the message
        /// names SendRcCommand and SendHpPing.
        /// </summary>
        void SendRcCommandReq(IIfariMarconiSlave sender, SendRcCommandReq msg);
        void SendHpPingReq(IIfariMarconiSlave sender, SendHpPingReq msg);
        void AutomaticTrimmingReq(IIfariMarconiSlave sender, AutomaticTrimmingReq msg);
        void GetTrimmingDataReq(IIfariMarconiSlave sender, GetTrimmingDataReq msg);
        void SetConfigTxPowerReq(IIfariMarconiSlave sender, SetConfigTxPowerReq msg);
    }
}
