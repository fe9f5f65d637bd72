/*
 * Callbacks for incoming battery level, accessory mode and reboot requests. Each is given the
 * receiving IDeviceControlSlave, through which the reply can be sent.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IDeviceControlSlaveCallbacks : IProtocolCtrlCallbacks
    {
        #region Requests
        void GetBatteryLevelReq(IDeviceControlSlave sender, DeviceControl.GetBatteryLevelReq msg);
        void SetAccModeReq(IDeviceControlSlave sender, DeviceControl.SetAccModeReq msg);
        void RebootReq(IDeviceControlSlave sender, DeviceControl.RebootReq msg);
        #endregion
    }
}
