/*
 * Defines the answering side of the Wipro protocol. Each response carries a UInt16 sequenceId and
 * an ExecuteResult.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariWipro;
    
    public interface IIfariWiproSlave : IProtocolCtrl
    {
        void SendEnableTestModeRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
        void SendContinuousWaveTxRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
        /// <summary>
        /// The ping response adds a single success flag.
        /// </summary>
        void SendHighBandwidthPingRsp(System.UInt16 sequenceId, ExecuteResult executeResult, bool success);
    }
}
