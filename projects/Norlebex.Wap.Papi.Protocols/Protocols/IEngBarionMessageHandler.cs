/*
 * Handling hooks for the simulated button press request and its response; each returns whether it
 * handled the message.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngBarionMessageHandler
    {
        #region Requests
        bool TryHandleSimulateButtonPressReq(EngBarion.SimulateButtonPressReq msg);
        #endregion

        #region Responses
        bool TryHandleSimulateButtonPressRsp(EngBarion.SimulateButtonPressRsp msg);
        #endregion
    }
}
