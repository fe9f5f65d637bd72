/*
 * Implements the slave side of EngPilotOne2 with a single request: the button-press callback
 * supplies the slave as sender for sending the button-press response.
 */
using static Norlebex.Wap.Papi.Protocols.EngPilotOne2;
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IEngPilotOne2Slave : IProtocolCtrl
  {
    void SendSimulateButtonPressRsp(UInt16 sequenceId, ExecuteResult executeResult);
  }

  public interface IEngPilotOne2SlaveCallbacks : IProtocolCtrlCallbacks
  {
    void SimulateButtonPressReq(IEngPilotOne2Slave sender, SimulateButtonPressReq msg);
  }
}
