/*
 * Sends a simulated button press that names the button and the kind of press, and returns a
 * pending response.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngBarionMaster : IProtocolCtrl
    {
        #region Messages
        IPendingScalarRequest<EngBarion.SimulateButtonPressRsp> SendSimulateButtonPressReq(int timeout, EngBarion.ButtonId buttonId, EngBarion.ButtonPressType buttonPressType);
        #endregion
    }
}
