/*
 * Defines the answering side of the NanoCom protocol. Each response carries a UInt16 sequenceId
 * and an ExecuteResult.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariNanoCom;
    
    public interface IIfariNanoComSlave : IProtocolCtrl
    {
        void SendEnableButtonTestModeRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
        /// <summary>
        /// This response adds the pressed flag for the queried button.
        /// </summary>
        void SendGetButtonPressStateRsp(System.UInt16 sequenceId, ExecuteResult executeResult, bool pressed);
        void SendLedTestRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
    }
}
