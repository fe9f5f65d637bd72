/*
 * Defines the answering side of the Bluetooth protocol. All three responses carry only a UInt16
 * sequenceId and an ExecuteResult, with no further payload.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariBluetooth;
    
    public interface IIfariBluetoothSlave : IProtocolCtrl
    {
        void SendEnableTestModeRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
        void SendClearPairingTableRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
        void SendAddToPairingTableRsp(System.UInt16 sequenceId, ExecuteResult executeResult);
    }
}
