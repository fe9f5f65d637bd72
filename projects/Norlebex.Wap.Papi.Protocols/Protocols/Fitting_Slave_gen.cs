/*
 * Implements the slave side of Fitting as a mirror of the master. The slave sends
 * OrderConfirmStartReq and receives a pending response, answers the master's OrderRequestStartReq
 * with SendOrderRequestStartRsp, and emits indications that return nothing.
 */
using static Norlebex.Wap.Papi.Protocols.Fitting;
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IFittingSlave : IProtocolCtrl
  {
    IPendingScalarRequest<OrderConfirmStartRsp> SendOrderConfirmStartReq(int timeout, Byte status, Byte sequenceNumber, UInt32 confirmLength);
    void SendOrderRequestStartRsp(UInt16 sequenceId, Boolean accept);
    void SendOrderConfirmStartV2Ind(Byte status, Byte sequenceNumber, UInt32 confirmLength);
    void SendOrderConfirmInd(Data data);
    /// <summary>
    /// Lost-instrument indications carry the affected nodes as a byte array, and the P3 variant has
    /// the same shape.
    /// </summary>
    void SendInstrumentLostInd(Byte[] nodes);
    void SendInstrumentLostP3Ind(Byte[] nodes);
    void SendFittingDeviceErrorInd(ErrorType errorType, Byte value);
  }

  public interface IFittingSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void OrderRequestStartReq(IFittingSlave sender, OrderRequestStartReq msg);
    void OrderRequestStartV2Ind(IFittingSlave sender, OrderRequestStartV2Ind msg);
    void OrderRequestInd(IFittingSlave sender, OrderRequestInd msg);
  }
}
