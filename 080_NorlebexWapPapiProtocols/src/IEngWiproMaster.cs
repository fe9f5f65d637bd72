/*
 * Sends the four EngWipro requests, each taking a timeout and returning a pending request typed by
 * its response. The two HCI data requests also carry a byte payload.
 */
using static Norlebex.Wap.Papi.Protocols.EngWipro;
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IEngWiproMaster : IProtocolCtrl
  {
    IPendingScalarRequest<PseudoRandomNoiseTxRsp> SendPseudoRandomNoiseTxReq(int timeout);
    IPendingScalarRequest<HciRequestRsp> SendHciRequestReq(int timeout, Byte[] data);
    IPendingScalarRequest<HciInfoRequestRsp> SendHciInfoRequestReq(int timeout, Byte[] data);
    IPendingScalarRequest<HciVersionRequestRsp> SendHciVersionRequestReq(int timeout);
  }
}
