/*
 * Implements the master side of EngPilotOne2, sending the single button-press request with a
 * timeout and returning a pending response.
 */
using static Norlebex.Wap.Papi.Protocols.EngPilotOne2;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IEngPilotOne2Master : IProtocolCtrl
  {
    IPendingScalarRequest<SimulateButtonPressRsp> SendSimulateButtonPressReq(int timeout, ButtonId buttonId, ButtonPressType buttonPressType);
  }
}
