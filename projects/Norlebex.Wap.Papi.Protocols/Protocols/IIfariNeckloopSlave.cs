/*
 * Defines the answering side of the neckloop protocol. Each response starts with a UInt16
 * sequenceId and an ExecuteResult.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariNeckloop;
    
    public interface IIfariNeckloopSlave : IProtocolCtrl
    {
        void SendIsNeckloopPluggedRsp(System.UInt16 sequenceId, ExecuteResult executeResult, bool plugged);
        /// <summary>
        /// The tuning result is returned as two single bytes, capacity and resistance.
        /// </summary>
        void SendSelfTuningRsp(System.UInt16 sequenceId, ExecuteResult executeResult, System.Byte capacity, System.Byte resistance);
    }
}
