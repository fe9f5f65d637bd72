/*
 * Endpoint type that pairs the RelayHiRemoteControl master interface with the
 * RelayHiRemoteControlMasterCallbacks class.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1
{
    internal interface IRelayHiRemoteControlMasterEndpoint : IEndpoint<Norlebex.Wap.Papi.Protocols.IRelayHiRemoteControlMaster, RelayHiRemoteControlMasterCallbacks>
    {
    }
}
