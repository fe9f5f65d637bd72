/*
 * Sends Bluetooth engineering requests: writing and reading PS keys by byte id, starting, stopping
 * and querying pairing mode, and reading or setting the Bc feature level. Each returns a pending
 * request typed to its response.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngBluetoothMaster : IProtocolCtrl
    {
        #region Messages
        IPendingScalarRequest<EngBluetooth.SetPsKeyRsp> SendSetPsKeyReq(int timeout, Byte id, Byte[] data);
        /// <summary>
        /// The read gives both the key id and how many bytes to fetch, while the write passes its
        /// data bytes directly.
        /// </summary>
        IPendingScalarRequest<EngBluetooth.GetPsKeyRsp> SendGetPsKeyReq(int timeout, Byte id, Byte length);
        /// <summary>
        /// The alternative PIN is passed as UTF-8 encoded bytes rather than as a string.
        /// </summary>
        IPendingScalarRequest<EngBluetooth.StartPairingModeRsp> SendStartPairingModeReq(int timeout, Byte[] alternativePinUtf8);
        IPendingScalarRequest<EngBluetooth.IsPairingModeActiveRsp> SendIsPairingModeActiveReq(int timeout);
        IPendingScalarRequest<EngBluetooth.GetBcFeatureLevelRsp> SendGetBcFeatureLevelReq(int timeout);
        IPendingScalarRequest<EngBluetooth.SetBcFeatureLevelRsp> SendSetBcFeatureLevelReq(int timeout, Byte featureLevel);
        IPendingScalarRequest<EngBluetooth.StopPairingModeRsp> SendStopPairingModeReq(int timeout);
        #endregion
    }
}
