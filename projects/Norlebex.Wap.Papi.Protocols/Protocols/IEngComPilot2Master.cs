/*
 * Sends ComPilot2 engineering requests: a simulated button press, and a check of whether a given
 * model state is active. Each returns a pending response.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngComPilot2Master : IProtocolCtrl
    {
        #region Messages
        IPendingScalarRequest<EngComPilot2.SimulateButtonPressRsp> SendSimulateButtonPressReq(int timeout, EngComPilot2.ButtonId buttonId, EngComPilot2.ButtonPressType buttonPressType);
        IPendingScalarRequest<EngComPilot2.CheckModelStateRsp> SendCheckModelStateReq(int timeout, EngComPilot2.ModelState modelState);
        #endregion
    }
}
