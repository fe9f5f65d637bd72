/*
 * Sends device control replies, each with a sequence id and a typed status, and also sends the
 * battery level indication.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IDeviceControlSlave : IProtocolCtrl
    {
        #region Messages
        void SendGetBatteryLevelRsp(UInt16 sequenceId, DeviceControl.GetBatteryLevelStatus status, Byte level);
        void SendSetAccModeRsp(UInt16 sequenceId, DeviceControl.SetAccModeStatus status);
        void SendRebootRsp(UInt16 sequenceId, DeviceControl.RebootStatus status);
        /// <summary>
        /// Unlike the replies above, this has no sequence id; it carries only the level byte.
        /// </summary>
        void SendBatteryLevelChangedInd(Byte level);
        #endregion
    }
}
