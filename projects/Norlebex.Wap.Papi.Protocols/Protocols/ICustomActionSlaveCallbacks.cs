/*
 * Callback for an incoming execute request, given the receiving slave through which the reply can
 * be sent.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface ICustomActionSlaveCallbacks : IProtocolCtrlCallbacks
    {
        #region Requests
        void ExecuteReq(ICustomActionSlave sender, CustomAction.ExecuteReq msg);
        #endregion
    }
}
