/*
 * Sends ComPilot2 replies with a sequence id and an execute result; the model state reply also
 * says whether the queried state is active.
 */
using System;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngComPilot2Slave : IProtocolCtrl
    {
        #region Messages
        void SendSimulateButtonPressRsp(UInt16 sequenceId, EngComPilot2.ExecuteResult executeResult);
        void SendCheckModelStateRsp(UInt16 sequenceId, EngComPilot2.ExecuteResult executeResult, Boolean isActive);
        #endregion
    }
}
