/*
 * Pairs the EngICube2 slave sender with its callbacks. Each request callback receives the slave as
 * sender, so a handler answers through the matching Send...Rsp, passing a sequence id and a
 * result.
 */
using static Norlebex.Wap.Papi.Protocols.EngICube2;
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IEngICube2Slave : IProtocolCtrl
  {
    void SendSimulateButtonPressRsp(UInt16 sequenceId, ExecuteResult executeResult);
    void SendTestAntennaSwitchRsp(UInt16 sequenceId, ExecuteResult executeResult, Byte capacity, Byte resistance);
  }

  public interface IEngICube2SlaveCallbacks : IProtocolCtrlCallbacks
  {
    void SimulateButtonPressReq(IEngICube2Slave sender, SimulateButtonPressReq msg);
    void TestAntennaSwitchReq(IEngICube2Slave sender, TestAntennaSwitchReq msg);
  }
}
