/*
 * Implements the slave side of EngNanoCom: callbacks hand over each request together with the
 * slave as sender, and the handler replies through the matching Send...Rsp. The model-state reply
 * adds a Boolean isActive.
 */
using static Norlebex.Wap.Papi.Protocols.EngNanoCom;
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IEngNanoComSlave : IProtocolCtrl
  {
    void SendSimulateButtonPressRsp(UInt16 sequenceId, ExecuteResult executeResult);
    void SendCheckModelStateRsp(UInt16 sequenceId, ExecuteResult executeResult, Boolean isActive);
  }

  public interface IEngNanoComSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void SimulateButtonPressReq(IEngNanoComSlave sender, SimulateButtonPressReq msg);
    void CheckModelStateReq(IEngNanoComSlave sender, CheckModelStateReq msg);
  }
}
