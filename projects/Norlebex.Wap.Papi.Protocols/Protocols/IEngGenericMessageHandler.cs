/*
 * Handling hooks for the eleven generic engineering requests and their eleven responses, listed in
 * the same order in both groups. Each hook returns a bool telling whether it handled the message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngGenericMessageHandler
    {
        #region Requests
        bool TryHandleSetTraceLevelReq(EngGeneric.SetTraceLevelReq msg);
        bool TryHandleSetTestmodeReq(EngGeneric.SetTestmodeReq msg);
        bool TryHandleGetTestmodeReq(EngGeneric.GetTestmodeReq msg);
        bool TryHandleGetNrOfTestmodesReq(EngGeneric.GetNrOfTestmodesReq msg);
        /// <summary>
        /// The memory read and write hooks receive the fields the master sent: the memory id and
        /// address, plus the length for a read or the access width and data for a write.
        /// </summary>
        bool TryHandleReadMemoryReq(EngGeneric.ReadMemoryReq msg);
        bool TryHandleWriteMemoryReq(EngGeneric.WriteMemoryReq msg);
        bool TryHandlePrintToDeviceLogReq(EngGeneric.PrintToDeviceLogReq msg);
        bool TryHandleEnableSleepModeReq(EngGeneric.EnableSleepModeReq msg);
        bool TryHandleSimulateUsbConnectionStateReq(EngGeneric.SimulateUsbConnectionStateReq msg);
        bool TryHandleLedDriverTestReq(EngGeneric.LedDriverTestReq msg);
        bool TryHandleEnableStopModeReq(EngGeneric.EnableStopModeReq msg);
        #endregion

        #region Responses
        /// <summary>
        /// Each response hook pairs with the request hook of the same name above.
        /// </summary>
        bool TryHandleSetTraceLevelRsp(EngGeneric.SetTraceLevelRsp msg);
        bool TryHandleSetTestmodeRsp(EngGeneric.SetTestmodeRsp msg);
        bool TryHandleGetTestmodeRsp(EngGeneric.GetTestmodeRsp msg);
        bool TryHandleGetNrOfTestmodesRsp(EngGeneric.GetNrOfTestmodesRsp msg);
        bool TryHandleReadMemoryRsp(EngGeneric.ReadMemoryRsp msg);
        bool TryHandleWriteMemoryRsp(EngGeneric.WriteMemoryRsp msg);
        bool TryHandlePrintToDeviceLogRsp(EngGeneric.PrintToDeviceLogRsp msg);
        bool TryHandleEnableSleepModeRsp(EngGeneric.EnableSleepModeRsp msg);
        bool TryHandleSimulateUsbConnectionStateRsp(EngGeneric.SimulateUsbConnectionStateRsp msg);
        bool TryHandleLedDriverTestRsp(EngGeneric.LedDriverTestRsp msg);
        bool TryHandleEnableStopModeRsp(EngGeneric.EnableStopModeRsp msg);
        #endregion
    }
}
