/*
 * Factory for the RELAY_HI_REMOTE_CONTROL protocol type. Its base receives a delegate that builds
 * a RelayHiRemoteControlMaster from a protocol and a lock.
 */
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1
{
    internal sealed class RelayHiRemoteControlMasterFactory : SpecificMasterProtocolFactory<RelayHiRemoteControlMasterEndPoint, IRelayHiRemoteControlMaster>
    {
        public override PtclTypes PtclType
        {
            get { return PtclTypes.RELAY_HI_REMOTE_CONTROL; }
        }

        #region Construction and destruction

        public RelayHiRemoteControlMasterFactory()
            : base((protocol, wapLock) => new RelayHiRemoteControlMaster(protocol, wapLock, new ProtocolExceptionProtector()))
        {
        }

        #endregion
    }

}
