
/*
 * Provides one bool-returning entry point for each Fitting message. The request and response
 * methods come first, followed by the indications, which have no response counterpart.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IFittingMessageHandler
    {
        bool TryHandleOrderRequestStartReq(Fitting.OrderRequestStartReq msg);
        bool TryHandleOrderConfirmStartReq(Fitting.OrderConfirmStartReq msg);
        bool TryHandleOrderRequestStartRsp(Fitting.OrderRequestStartRsp msg);
        bool TryHandleOrderConfirmStartRsp(Fitting.OrderConfirmStartRsp msg);
        bool TryHandleOrderRequestStartV2Ind(Fitting.OrderRequestStartV2Ind msg);
        bool TryHandleOrderRequestInd(Fitting.OrderRequestInd msg);
        bool TryHandleOrderConfirmStartV2Ind(Fitting.OrderConfirmStartV2Ind msg);
        bool TryHandleOrderConfirmInd(Fitting.OrderConfirmInd msg);
        /// <summary>
        /// The instrument-lost and device-error indications are the ones the slave sends and the
        /// master's callbacks receive.
        /// </summary>
        bool TryHandleInstrumentLostInd(Fitting.InstrumentLostInd msg);
        bool TryHandleInstrumentLostP3Ind(Fitting.InstrumentLostP3Ind msg);
        bool TryHandleFittingDeviceErrorInd(Fitting.FittingDeviceErrorInd msg);
    }
}
