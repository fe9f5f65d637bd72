/*
 * Declares the Bluetooth request callbacks. Each callback receives the IIfariBluetoothSlave that
 * took the request, which exposes the matching Send...Rsp methods for replying.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariBluetooth;
    
    public interface IIfariBluetoothSlaveCallbacks : Common.IProtocolCtrlCallbacks
    {
        void EnableTestModeReq(IIfariBluetoothSlave sender, EnableTestModeReq msg);
        void ClearPairingTableReq(IIfariBluetoothSlave sender, ClearPairingTableReq msg);
        void AddToPairingTableReq(IIfariBluetoothSlave sender, AddToPairingTableReq msg);
    }
}
