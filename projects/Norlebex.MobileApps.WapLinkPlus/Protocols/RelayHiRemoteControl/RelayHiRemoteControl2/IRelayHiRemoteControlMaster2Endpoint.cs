/*
 * Endpoint type that pairs the RelayHiRemoteControl_2 master interface with its combined callbacks
 * interface.
 */
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2
{
    internal interface IRelayHiRemoteControlMaster2Endpoint : IEndpoint<IRelayHiRemoteControl_2Master, IRelayHiRemoteControlMaster2Callbacks>
    {
    }
}
