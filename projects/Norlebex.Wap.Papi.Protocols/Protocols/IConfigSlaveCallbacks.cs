/*
 * Callbacks for incoming configuration read and write-session requests. Each is given the
 * IConfigSlave that received it, so the reply can be sent back through it.
 */
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public interface IConfigSlaveCallbacks : IProtocolCtrlCallbacks
    {
        #region Requests
        void ReadItemReq(IConfigSlave sender, Config.ReadItemReq msg);
        void WriteBeginReq(IConfigSlave sender, Config.WriteBeginReq msg);
        void WriteItemReq(IConfigSlave sender, Config.WriteItemReq msg);
        void WriteEndReq(IConfigSlave sender, Config.WriteEndReq msg);
        #endregion
    }
}
