/*
 * Implements the master side of EngNanoCom: the button-press and model-state requests each take a
 * timeout and return a pending request typed by their response.
 */
using static Norlebex.Wap.Papi.Protocols.EngNanoCom;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IEngNanoComMaster : IProtocolCtrl
  {
    IPendingScalarRequest<SimulateButtonPressRsp> SendSimulateButtonPressReq(int timeout, ButtonId buttonId, ButtonPressType buttonPressType);
    IPendingScalarRequest<CheckModelStateRsp> SendCheckModelStateReq(int timeout, ModelState modelState);
  }
}
