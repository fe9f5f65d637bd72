/*
 * Master-side callback for battery level change indications, which the slave side sends without a
 * request. The Common namespace is reached here through the Database alias.
 */
using Database = Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IDeviceControlMasterCallbacks : Database.IProtocolCtrlCallbacks
    {
        #region Messages
        void BatteryLevelChangedInd(IDeviceControlMaster sender, DeviceControl.BatteryLevelChangedInd msg);
        #endregion
    }
}
