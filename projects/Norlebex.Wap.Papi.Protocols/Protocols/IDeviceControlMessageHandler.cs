/*
 * Handling hooks for device control messages in three groups: requests, responses, and the battery
 * level changed indication, which has no matching request. Each hook returns whether it handled
 * the message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IDeviceControlMessageHandler
    {
        #region Requests
        bool TryHandleGetBatteryLevelReq(DeviceControl.GetBatteryLevelReq msg);
        bool TryHandleSetAccModeReq(DeviceControl.SetAccModeReq msg);
        bool TryHandleRebootReq(DeviceControl.RebootReq msg);
        #endregion

        #region Responses
        bool TryHandleGetBatteryLevelRsp(DeviceControl.GetBatteryLevelRsp msg);
        bool TryHandleSetAccModeRsp(DeviceControl.SetAccModeRsp msg);
        bool TryHandleRebootRsp(DeviceControl.RebootRsp msg);
        #endregion

        #region Indications
        bool TryHandleBatteryLevelChangedInd(DeviceControl.BatteryLevelChangedInd msg);
        #endregion
    }
}
