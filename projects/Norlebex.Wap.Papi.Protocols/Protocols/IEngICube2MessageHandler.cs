
/*
 * Provides one bool-returning entry point for each EngICube2 message: the two requests first, then
 * their two responses in the same order.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngICube2MessageHandler
    {
        bool TryHandleSimulateButtonPressReq(EngICube2.SimulateButtonPressReq msg);
        bool TryHandleTestAntennaSwitchReq(EngICube2.TestAntennaSwitchReq msg);
        bool TryHandleSimulateButtonPressRsp(EngICube2.SimulateButtonPressRsp msg);
        bool TryHandleTestAntennaSwitchRsp(EngICube2.TestAntennaSwitchRsp msg);
    }
}
