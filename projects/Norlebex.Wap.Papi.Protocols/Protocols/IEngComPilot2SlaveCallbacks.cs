/*
 * Callbacks for incoming button press and model state requests. Each is given the
 * IEngComPilot2Slave that received it, for sending the reply.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IEngComPilot2SlaveCallbacks : IProtocolCtrlCallbacks
    {
        #region Requests
        void SimulateButtonPressReq(IEngComPilot2Slave sender, EngComPilot2.SimulateButtonPressReq msg);
        void CheckModelStateReq(IEngComPilot2Slave sender, EngComPilot2.CheckModelStateReq msg);
        #endregion
    }
}
