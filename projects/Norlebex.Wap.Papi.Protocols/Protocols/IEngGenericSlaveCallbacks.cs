/*
 * Callbacks for the eleven incoming generic engineering requests. Each is given the
 * IEngGenericSlave that received it, so the handler can answer through that slave's matching Send
 * method.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngGenericSlaveCallbacks : IProtocolCtrlCallbacks
    {
        #region Requests
        void SetTraceLevelReq(IEngGenericSlave sender, EngGeneric.SetTraceLevelReq msg);
        void SetTestmodeReq(IEngGenericSlave sender, EngGeneric.SetTestmodeReq msg);
        void GetTestmodeReq(IEngGenericSlave sender, EngGeneric.GetTestmodeReq msg);
        void GetNrOfTestmodesReq(IEngGenericSlave sender, EngGeneric.GetNrOfTestmodesReq msg);
        /// <summary>
        /// The request's memory id, address and length arrive in msg.
        /// </summary>
        void ReadMemoryReq(IEngGenericSlave sender, EngGeneric.ReadMemoryReq msg);
        void WriteMemoryReq(IEngGenericSlave sender, EngGeneric.WriteMemoryReq msg);
        void PrintToDeviceLogReq(IEngGenericSlave sender, EngGeneric.PrintToDeviceLogReq msg);
        void EnableSleepModeReq(IEngGenericSlave sender, EngGeneric.EnableSleepModeReq msg);
        /// <summary>
        /// This callback receives the simulated USB state request, including its timeoutS value, in
        /// msg.
        /// </summary>
        void SimulateUsbConnectionStateReq(IEngGenericSlave sender, EngGeneric.SimulateUsbConnectionStateReq msg);
        void LedDriverTestReq(IEngGenericSlave sender, EngGeneric.LedDriverTestReq msg);
        void EnableStopModeReq(IEngGenericSlave sender, EngGeneric.EnableStopModeReq msg);
        #endregion
    }
}
