/*
 * Sends generic engineering requests: trace level, test mode selection and count, raw memory reads
 * and writes, device log printing, sleep and stop mode switches, a simulated USB connection state
 * and LED driver tests. Each takes a timeout and returns a pending request typed to its response.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngGenericMaster : IProtocolCtrl
    {
        #region Messages
        IPendingScalarRequest<EngGeneric.SetTraceLevelRsp> SendSetTraceLevelReq(int timeout, Byte[] traceLevel);
        IPendingScalarRequest<EngGeneric.SetTestmodeRsp> SendSetTestmodeReq(int timeout, Byte testModeNr);
        IPendingScalarRequest<EngGeneric.GetTestmodeRsp> SendGetTestmodeReq(int timeout);
        IPendingScalarRequest<EngGeneric.GetNrOfTestmodesRsp> SendGetNrOfTestmodesReq(int timeout);
        /// <summary>
        /// Memory is addressed by a 16-bit memory id and a 32-bit address, and the read gives a
        /// 32-bit length.
        /// </summary>
        IPendingScalarRequest<EngGeneric.ReadMemoryRsp> SendReadMemoryReq(int timeout, UInt16 memoryId, UInt32 address, UInt32 length);
        /// <summary>
        /// The write gives an access width byte and the data bytes instead of a length.
        /// </summary>
        IPendingScalarRequest<EngGeneric.WriteMemoryRsp> SendWriteMemoryReq(int timeout, UInt16 memoryId, UInt32 address, Byte accessWidth, Byte[] data);
        IPendingScalarRequest<EngGeneric.PrintToDeviceLogRsp> SendPrintToDeviceLogReq(int timeout, Byte[] msg);
        IPendingScalarRequest<EngGeneric.EnableSleepModeRsp> SendEnableSleepModeReq(int timeout, Boolean enable);
        /// <summary>
        /// timeoutS is its own argument, separate from the timeout parameter that every send method
        /// here takes.
        /// </summary>
        IPendingScalarRequest<EngGeneric.SimulateUsbConnectionStateRsp> SendSimulateUsbConnectionStateReq(int timeout, EngGeneric.UsbConnectionState connectionState, UInt32 timeoutS);
        IPendingScalarRequest<EngGeneric.LedDriverTestRsp> SendLedDriverTestReq(int timeout, Byte ledId, Byte brightness, Boolean on);
        IPendingScalarRequest<EngGeneric.EnableStopModeRsp> SendEnableStopModeReq(int timeout, Boolean enable);
        #endregion
    }
}
