/*
 * Defines the answering side of the generic protocol. Every response takes a UInt16 sequenceId and
 * an ExecuteResult.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariGeneric;
    
    public interface IIfariGenericSlave : IProtocolCtrl
    {
        /// <summary>
        /// Only this response carries a payload: the production data as a raw byte array.
        /// </summary>
        void SendGetProductionDataRsp(System.UInt16 sequenceId, ExecuteResult executeResult, byte[] productionData);
        void SendSetProductionDataRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
        void SendSetConfigSimulateUsbPluggedRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
    }
}
