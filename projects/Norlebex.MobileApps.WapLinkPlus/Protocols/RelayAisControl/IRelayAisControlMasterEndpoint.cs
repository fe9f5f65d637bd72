/*
 * Endpoint type that binds the RelayAisControl master interface to its callbacks interface.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl
{
    internal interface IRelayAisControlMasterEndpoint : IEndpoint<Norlebex.Wap.Papi.Protocols.IRelayAisControlMaster, IRelayAisControlMasterCallbacks>
    {
    }
}
