/*
 * Defines the requesting side of the generic protocol: reading and writing production data, and
 * toggling a simulated USB plug. Each method returns an IPendingScalarRequest for the matching
 * response.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariGeneric;
    
    public interface IIfariGenericMaster : IProtocolCtrl
    {
        IPendingScalarRequest<GetProductionDataRsp> SendGetProductionDataReq(System.Int32 timeout);
        /// <summary>
        /// The production data is passed as a raw byte array, the same form in which
        /// SendGetProductionDataRsp returns it.
        /// </summary>
        IPendingScalarRequest<SetProductionDataRsp> SendSetProductionDataReq(System.Int32 timeout, byte[] productionData);
        IPendingScalarRequest<SetConfigSimulateUsbPluggedRsp> SendSetConfigSimulateUsbPluggedReq(System.Int32 timeout, bool simulatePlugged);
    }
}
