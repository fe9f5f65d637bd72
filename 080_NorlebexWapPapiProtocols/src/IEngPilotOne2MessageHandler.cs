
/*
 * Receives both the EngPilotOne2 button-press request and its response through bool-returning
 * methods.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngPilotOne2MessageHandler
    {
        bool TryHandleSimulateButtonPressReq(EngPilotOne2.SimulateButtonPressReq msg);
        bool TryHandleSimulateButtonPressRsp(EngPilotOne2.SimulateButtonPressRsp msg);
    }
}
