/*
 * Defines the answering side of the ComPilot2 protocol. Every response starts with a UInt16
 * sequenceId and an ExecuteResult.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariComPilot2;
    
    public interface IIfariComPilot2Slave : IProtocolCtrl
    {
        void SendEnableButtonTestModeRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
        /// <summary>
        /// This is the only response here that carries a payload: whether the queried button is
        /// pressed.
        /// </summary>
        void SendGetButtonPressStateRsp(System.UInt16 sequenceId, ExecuteResult executeResult, bool pressed);
        void SendLedTestRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
    }
}
