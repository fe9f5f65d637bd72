/*
 * Declares a bool-returning TryHandle method for each generic message. The three requests come
 * first and the three matching responses follow.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariGeneric;
    
    public interface IIfariGenericMessageHandler
    {
        bool TryHandleGetProductionDataReq(GetProductionDataReq msg);
        bool TryHandleSetProductionDataReq(SetProductionDataReq msg);
        bool TryHandleSetConfigSimulateUsbPluggedReq(SetConfigSimulateUsbPluggedReq msg);

        /// <summary>
        /// The response handlers line up, by name, with the request handlers above them.
        /// </summary>
        bool TryHandleGetProductionDataRsp(GetProductionDataRsp msg);
        bool TryHandleSetProductionDataRsp(SetProductionDataRsp msg);
        bool TryHandleSetConfigSimulateUsbPluggedRsp(SetConfigSimulateUsbPluggedRsp msg);
    }
}
