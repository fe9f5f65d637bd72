/*
 * Factory whose base receives a delegate that builds a RelayHiRemoteControlMaster2 from a protocol
 * and wapLock, with a new ProtocolExceptionProtector on each call. PtclType tags the factory as
 * RelayHiRemoteControl_2.
 */
using Norlebex.MobileApps.Core.Preconditions;
using Norlebex.MobileApps.Library.WapLinkPlus.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Handler;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.MobileApps.Library.WapLinkPlus.Types;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.MobileApps.Core.Threading;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2
{
    internal sealed class RelayHiRemoteControlMaster2Factory :
        SpecificMasterProtocolFactory<RelayHiRemoteControlMaster2EndPoint, IRelayHiRemoteControlMaster2>
    {
        /// <summary>
        /// A protector is created inside the lambda, so each master built gets its own instance.
        /// </summary>
        public RelayHiRemoteControlMaster2Factory()
            : base((protocol, wapLock) => new RelayHiRemoteControlMaster2(protocol, wapLock,
                new ProtocolExceptionProtector()))
        {
        }

        public override PtclTypes PtclType
        {
            get { return PtclTypes.RelayHiRemoteControl_2; }
        }
    }
}
