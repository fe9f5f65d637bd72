
/*
 * Provides one bool-returning entry point for each EngWipro message: four requests, then their
 * four responses in matching order. The message types are written fully qualified here instead of
 * through a using static import.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngWiproMessageHandler
    {
        bool TryHandlePseudoRandomNoiseTxReq(EngWipro.PseudoRandomNoiseTxReq msg);
        bool TryHandleHciRequestReq(EngWipro.HciRequestReq msg);
        bool TryHandleHciInfoRequestReq(EngWipro.HciInfoRequestReq msg);
        bool TryHandleHciVersionRequestReq(EngWipro.HciVersionRequestReq msg);
        bool TryHandlePseudoRandomNoiseTxRsp(EngWipro.PseudoRandomNoiseTxRsp msg);
        bool TryHandleHciRequestRsp(EngWipro.HciRequestRsp msg);
        bool TryHandleHciInfoRequestRsp(EngWipro.HciInfoRequestRsp msg);
        bool TryHandleHciVersionRequestRsp(EngWipro.HciVersionRequestRsp msg);
    }
}
