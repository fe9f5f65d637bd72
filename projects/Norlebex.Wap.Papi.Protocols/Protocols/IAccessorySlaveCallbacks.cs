/*
 * Callbacks for the three incoming accessory setter requests. Each receives the IAccessorySlave
 * that got the request, and the matching status reply can be sent through it.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IAccessorySlaveCallbacks : IProtocolCtrlCallbacks
    {
        #region Requests
        void SetUniqueIdReq(IAccessorySlave sender, Accessory.SetUniqueIdReq msg);
        void SetAccTypeVersionReq(IAccessorySlave sender, Accessory.SetAccTypeVersionReq msg);
        void SetSerialNumberCustomReq(IAccessorySlave sender, Accessory.SetSerialNumberCustomReq msg);
        #endregion
    }
}
