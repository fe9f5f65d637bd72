/*
 * Implements the master side of Fitting, where both ends can start an exchange. The master sends
 * OrderRequestStartReq and receives a pending OrderRequestStartRsp. It also answers the slave's
 * OrderConfirmStartReq callback with SendOrderConfirmStartRsp.
 */
using static Norlebex.Wap.Papi.Protocols.Fitting;
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IFittingMaster : IProtocolCtrl
  {
    IPendingScalarRequest<OrderRequestStartRsp> SendOrderRequestStartReq(int timeout, Byte sequenceNumber, UInt32 requestLength, UInt32 maxConfirmLength);
    /// <summary>
    /// Answers the OrderConfirmStartReq callback below, with accept as a plain Boolean rather than
    /// an ExecuteResult.
    /// </summary>
    void SendOrderConfirmStartRsp(UInt16 sequenceId, Boolean accept);
    void SendOrderRequestStartV2Ind(Byte sequenceNumber, UInt32 requestLength, UInt32 maxConfirmLength);
    void SendOrderRequestInd(Data data);
  }

  public interface IFittingMasterCallbacks : IProtocolCtrlCallbacks
  {
    void OrderConfirmStartReq(IFittingMaster sender, OrderConfirmStartReq msg);
    void OrderConfirmStartV2Ind(IFittingMaster sender, OrderConfirmStartV2Ind msg);
    void OrderConfirmInd(IFittingMaster sender, OrderConfirmInd msg);
    /// <summary>
    /// These indications match the slave's Send...Ind methods, which take no sequence id and return
    /// nothing.
    /// </summary>
    void InstrumentLostInd(IFittingMaster sender, InstrumentLostInd msg);
    void InstrumentLostP3Ind(IFittingMaster sender, InstrumentLostP3Ind msg);
    void FittingDeviceErrorInd(IFittingMaster sender, FittingDeviceErrorInd msg);
  }
}
