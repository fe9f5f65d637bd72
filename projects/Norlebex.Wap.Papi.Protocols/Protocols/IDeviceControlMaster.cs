/*
 * Sends device control requests: read the battery level, set the accessory mode, and reboot into a
 * chosen image and mode. Each returns a pending request for its response.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IDeviceControlMaster : IProtocolCtrl
    {
        #region Messages
        IPendingScalarRequest<DeviceControl.GetBatteryLevelRsp> SendGetBatteryLevelReq(int timeout);
        IPendingScalarRequest<DeviceControl.SetAccModeRsp> SendSetAccModeReq(int timeout, DeviceControl.Mode mode);
        IPendingScalarRequest<DeviceControl.RebootRsp> SendRebootReq(int timeout, DeviceControl.Image imageId, DeviceControl.Mode modeId);
        #endregion
    }
}
