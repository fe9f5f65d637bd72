
/*
 * Provides one bool-returning entry point for each EngNanoCom message: the button-press and
 * model-state requests, then their responses in the same order.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngNanoComMessageHandler
    {
        bool TryHandleSimulateButtonPressReq(EngNanoCom.SimulateButtonPressReq msg);
        bool TryHandleCheckModelStateReq(EngNanoCom.CheckModelStateReq msg);
        bool TryHandleSimulateButtonPressRsp(EngNanoCom.SimulateButtonPressRsp msg);
        bool TryHandleCheckModelStateRsp(EngNanoCom.CheckModelStateRsp msg);
    }
}
