/*
 * Defines the answering side of the ICube2 protocol. Each response leads with a UInt16 sequenceId
 * and an ExecuteResult.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariICube2;
    
    public interface IIfariICube2Slave : IProtocolCtrl
    {
        void SendEnableButtonTestModeRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
        /// <summary>
        /// Only the button query response adds a payload, the pressed flag.
        /// </summary>
        void SendGetButtonPressStateRsp(System.UInt16 sequenceId, ExecuteResult executeResult, bool pressed);
        void SendLedTestRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
    }
}
