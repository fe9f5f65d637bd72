/*
 * Callbacks for the seven incoming Bluetooth engineering requests. Each is given the
 * IEngBluetoothSlave that received it; the request's fields arrive in msg, and the reply goes out
 * through the slave's matching Send method.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngBluetoothSlaveCallbacks : IProtocolCtrlCallbacks
    {
        #region Requests
        void SetPsKeyReq(IEngBluetoothSlave sender, EngBluetooth.SetPsKeyReq msg);
        void GetPsKeyReq(IEngBluetoothSlave sender, EngBluetooth.GetPsKeyReq msg);
        void StartPairingModeReq(IEngBluetoothSlave sender, EngBluetooth.StartPairingModeReq msg);
        void IsPairingModeActiveReq(IEngBluetoothSlave sender, EngBluetooth.IsPairingModeActiveReq msg);
        void GetBcFeatureLevelReq(IEngBluetoothSlave sender, EngBluetooth.GetBcFeatureLevelReq msg);
        void SetBcFeatureLevelReq(IEngBluetoothSlave sender, EngBluetooth.SetBcFeatureLevelReq msg);
        void StopPairingModeReq(IEngBluetoothSlave sender, EngBluetooth.StopPairingModeReq msg);
        #endregion
    }
}
