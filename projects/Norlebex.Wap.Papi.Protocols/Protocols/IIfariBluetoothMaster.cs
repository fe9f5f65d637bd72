/*
 * Defines the requesting side of the Bluetooth protocol. Every method takes a timeout first and
 * returns an IPendingScalarRequest for the matching response message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using Norlebex.Wap.Papi.Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.IfariBluetooth;
    
    public interface IIfariBluetoothMaster : IProtocolCtrl
    {
        IPendingScalarRequest<EnableTestModeRsp> SendEnableTestModeReq(System.Int32 timeout, bool enabled, bool reset);
        IPendingScalarRequest<ClearPairingTableRsp> SendClearPairingTableReq(System.Int32 timeout);
        /// <summary>
        /// The pairing table entry is passed as a raw byte array, and the signature fixes no length
        /// for it.
        /// </summary>
        IPendingScalarRequest<AddToPairingTableRsp> SendAddToPairingTableReq(System.Int32 timeout, byte[] entry);
    }
}
