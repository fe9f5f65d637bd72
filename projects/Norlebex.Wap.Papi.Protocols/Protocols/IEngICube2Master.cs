/*
 * Implements the master side of EngICube2: each request takes a timeout plus its arguments and
 * returns a pending request typed by the matching response.
 */
using static Norlebex.Wap.Papi.Protocols.EngICube2;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IEngICube2Master : IProtocolCtrl
  {
    IPendingScalarRequest<SimulateButtonPressRsp> SendSimulateButtonPressReq(int timeout, ButtonId buttonId, ButtonPressType buttonPressType);
    IPendingScalarRequest<TestAntennaSwitchRsp> SendTestAntennaSwitchReq(int timeout, AntennaSwitchMode mode);
  }
}
