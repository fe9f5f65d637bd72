/*
 * Callback for an incoming simulated button press request, given the slave through which to reply.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngBarionSlaveCallbacks : IProtocolCtrlCallbacks
    {
        #region Requests
        void SimulateButtonPressReq(IEngBarionSlave sender, EngBarion.SimulateButtonPressReq msg);
        #endregion
    }
}
