/*
 * Handling hooks for the seven Bluetooth engineering requests and their seven responses, listed in
 * the same order in both groups. Each hook returns a bool telling whether it handled the message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngBluetoothMessageHandler
    {
        #region Requests
        bool TryHandleSetPsKeyReq(EngBluetooth.SetPsKeyReq msg);
        bool TryHandleGetPsKeyReq(EngBluetooth.GetPsKeyReq msg);
        /// <summary>
        /// Starting pairing, stopping pairing and checking whether pairing is active are three
        /// separate requests, each with its own hook.
        /// </summary>
        bool TryHandleStartPairingModeReq(EngBluetooth.StartPairingModeReq msg);
        bool TryHandleIsPairingModeActiveReq(EngBluetooth.IsPairingModeActiveReq msg);
        bool TryHandleGetBcFeatureLevelReq(EngBluetooth.GetBcFeatureLevelReq msg);
        bool TryHandleSetBcFeatureLevelReq(EngBluetooth.SetBcFeatureLevelReq msg);
        bool TryHandleStopPairingModeReq(EngBluetooth.StopPairingModeReq msg);
        #endregion

        #region Responses
        /// <summary>
        /// Each response hook pairs with the request hook of the same name above.
        /// </summary>
        bool TryHandleSetPsKeyRsp(EngBluetooth.SetPsKeyRsp msg);
        bool TryHandleGetPsKeyRsp(EngBluetooth.GetPsKeyRsp msg);
        bool TryHandleStartPairingModeRsp(EngBluetooth.StartPairingModeRsp msg);
        bool TryHandleIsPairingModeActiveRsp(EngBluetooth.IsPairingModeActiveRsp msg);
        bool TryHandleGetBcFeatureLevelRsp(EngBluetooth.GetBcFeatureLevelRsp msg);
        bool TryHandleSetBcFeatureLevelRsp(EngBluetooth.SetBcFeatureLevelRsp msg);
        bool TryHandleStopPairingModeRsp(EngBluetooth.StopPairingModeRsp msg);
        #endregion
    }
}
