using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2
{
    /// <summary>
    /// The RelayHiRemoteControl_2 master callbacks together with the program-change events they raise.
    /// </summary>
    internal interface IRelayHiRemoteControlMaster2Callbacks : IRelayHiRemoteControl_2MasterCallbacks, IRelayHiRemoteControlMasterCallbacksExtension1
    {
    }
}
