/*
 * Lets the master side receive a ping from its peer, together with the ILinkControlMaster it
 * arrived on.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using static Norlebex.Wap.Papi.Protocols.LinkControl;
    
    public interface ILinkControlMasterCallbacks : Common.IProtocolCtrlCallbacks
    {
        void PingReq(ILinkControlMaster sender, PingReq msg);
    }
}
