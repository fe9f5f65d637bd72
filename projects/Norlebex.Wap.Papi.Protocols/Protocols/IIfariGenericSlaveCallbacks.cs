/*
 * Declares the generic request callbacks. Each callback receives the IIfariGenericSlave that took
 * the request, together with the decoded message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariGeneric;
    
    public interface IIfariGenericSlaveCallbacks : Common.IProtocolCtrlCallbacks
    {
        void GetProductionDataReq(IIfariGenericSlave sender, GetProductionDataReq msg);
        void SetProductionDataReq(IIfariGenericSlave sender, SetProductionDataReq msg);
        void SetConfigSimulateUsbPluggedReq(IIfariGenericSlave sender, SetConfigSimulateUsbPluggedReq msg);
    }
}
