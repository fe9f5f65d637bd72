/*
 * Handling hooks for the two ComPilot2 engineering requests and their responses. Each returns a
 * bool telling whether it handled the message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngComPilot2MessageHandler
    {
        #region Requests
        bool TryHandleSimulateButtonPressReq(EngComPilot2.SimulateButtonPressReq msg);
        bool TryHandleCheckModelStateReq(EngComPilot2.CheckModelStateReq msg);
        #endregion

        #region Responses
        bool TryHandleSimulateButtonPressRsp(EngComPilot2.SimulateButtonPressRsp msg);
        bool TryHandleCheckModelStateRsp(EngComPilot2.CheckModelStateRsp msg);
        #endregion
    }
}
