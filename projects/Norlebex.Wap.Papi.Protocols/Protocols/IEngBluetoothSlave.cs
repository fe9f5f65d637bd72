/*
 * Sends Bluetooth engineering replies. Each has a sequence id and an execute result, plus whatever
 * value the matching request asked for.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngBluetoothSlave : IProtocolCtrl
    {
        #region Messages
        void SendSetPsKeyRsp(UInt16 sequenceId, EngBluetooth.ExecuteResult executeResult);
        /// <summary>
        /// Returns the PS key bytes that were read.
        /// </summary>
        void SendGetPsKeyRsp(UInt16 sequenceId, EngBluetooth.ExecuteResult executeResult, Byte[] data);
        /// <summary>
        /// The start and stop pairing replies add a second Result beside the execute result.
        /// </summary>
        void SendStartPairingModeRsp(UInt16 sequenceId, EngBluetooth.ExecuteResult executeResult, EngBluetooth.Result result);
        /// <summary>
        /// Reports whether pairing mode is active as a Boolean.
        /// </summary>
        void SendIsPairingModeActiveRsp(UInt16 sequenceId, EngBluetooth.ExecuteResult executeResult, Boolean result);
        void SendGetBcFeatureLevelRsp(UInt16 sequenceId, EngBluetooth.ExecuteResult executeResult, Byte featureLevel);
        void SendSetBcFeatureLevelRsp(UInt16 sequenceId, EngBluetooth.ExecuteResult executeResult);
        void SendStopPairingModeRsp(UInt16 sequenceId, EngBluetooth.ExecuteResult executeResult, EngBluetooth.Result result);
        #endregion
    }
}
