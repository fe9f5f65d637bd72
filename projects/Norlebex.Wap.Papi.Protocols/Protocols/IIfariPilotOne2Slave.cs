/*
 * Defines the answering side of the PilotOne2 protocol. Every response carries a UInt16 sequenceId
 * and an ExecuteResult.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariPilotOne2;
    
    public interface IIfariPilotOne2Slave : IProtocolCtrl
    {
        void SendEnableButtonTestModeRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
        /// <summary>
        /// Only the button query response adds a payload, the pressed flag.
        /// </summary>
        void SendGetButtonPressStateRsp(System.UInt16 sequenceId, ExecuteResult executeResult, bool pressed);
        void SendLedTestModeRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
    }
}
