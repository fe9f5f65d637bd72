/*
 * Implements the slave side of EngWipro: each of the four request callbacks receives the slave as
 * sender, which offers the matching Send...Rsp. Each response method takes a sequence id, a result
 * and any reply fields.
 */
using static Norlebex.Wap.Papi.Protocols.EngWipro;
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IEngWiproSlave : IProtocolCtrl
  {
    void SendPseudoRandomNoiseTxRsp(UInt16 sequenceId, ExecuteResult executeResult);
    /// <summary>
    /// The HCI request reply carries only the result, while the info reply returns a byte array and
    /// the version reply returns three single bytes.
    /// </summary>
    void SendHciRequestRsp(UInt16 sequenceId, ExecuteResult executeResult);
    void SendHciInfoRequestRsp(UInt16 sequenceId, ExecuteResult executeResult, Byte[] data);
    void SendHciVersionRequestRsp(UInt16 sequenceId, ExecuteResult executeResult, Byte interfaceProtocol, Byte dswSw, Byte radioProtocol);
  }

  public interface IEngWiproSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void PseudoRandomNoiseTxReq(IEngWiproSlave sender, PseudoRandomNoiseTxReq msg);
    void HciRequestReq(IEngWiproSlave sender, HciRequestReq msg);
    void HciInfoRequestReq(IEngWiproSlave sender, HciInfoRequestReq msg);
    void HciVersionRequestReq(IEngWiproSlave sender, HciVersionRequestReq msg);
  }
}
