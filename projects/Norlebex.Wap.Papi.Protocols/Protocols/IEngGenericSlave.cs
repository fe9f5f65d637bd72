/*
 * Sends generic engineering replies; each is keyed by a 16-bit sequence id and carries an execute
 * result.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngGenericSlave : IProtocolCtrl
    {
        #region Messages
        void SendSetTraceLevelRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult);
        void SendSetTestmodeRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult);
        /// <summary>
        /// The get replies add their value: the current test mode number here, and the number of
        /// test modes in the next reply.
        /// </summary>
        void SendGetTestmodeRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult, Byte testModeNr);
        void SendGetNrOfTestmodesRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult, Byte nrOfTestmodes);
        /// <summary>
        /// The read memory reply returns the bytes read, and the remaining replies below carry only
        /// the execute result.
        /// </summary>
        void SendReadMemoryRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult, Byte[] data);
        void SendWriteMemoryRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult);
        void SendPrintToDeviceLogRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult);
        void SendEnableSleepModeRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult);
        void SendSimulateUsbConnectionStateRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult);
        void SendLedDriverTestRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult);
        void SendEnableStopModeRsp(UInt16 sequenceId, EngGeneric.ExecuteResult executeResult);
        #endregion
    }
}
