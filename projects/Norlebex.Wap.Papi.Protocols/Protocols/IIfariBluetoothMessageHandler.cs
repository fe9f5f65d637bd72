/*
 * Declares a bool-returning TryHandle method for each Bluetooth message. The three requests are
 * listed first and the three responses after them.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.IfariBluetooth;
    
    public interface IIfariBluetoothMessageHandler
    {
        bool TryHandleEnableTestModeReq(EnableTestModeReq msg);
        bool TryHandleClearPairingTableReq(ClearPairingTableReq msg);
        bool TryHandleAddToPairingTableReq(AddToPairingTableReq msg);

        /// <summary>
        /// These response handlers pair one-to-one, by name, with the request handlers above.
        /// </summary>
        bool TryHandleEnableTestModeRsp(EnableTestModeRsp msg);
        bool TryHandleClearPairingTableRsp(ClearPairingTableRsp msg);
        bool TryHandleAddToPairingTableRsp(AddToPairingTableRsp msg);
    }
}
