/*
 * Callbacks for incoming accessory info and description requests. Each is given the receiving
 * slave, whose Send methods can produce the reply.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IAccessoryInfoSlaveCallbacks : IProtocolCtrlCallbacks
    {
        #region Requests
        void AccInfoReq(IAccessoryInfoSlave sender, AccessoryInfo.AccInfoReq msg);
        void AccDescrReq(IAccessoryInfoSlave sender, AccessoryInfo.AccDescrReq msg);
        #endregion
    }
}
