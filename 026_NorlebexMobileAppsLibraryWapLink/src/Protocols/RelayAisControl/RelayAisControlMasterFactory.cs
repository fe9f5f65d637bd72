/*
 * Factory for PtclTypes.RelayAisControlMaster whose base receives a delegate that wraps an
 * endpoint and a shared AsyncLock in a RelayAisControlMaster.
 */
using System;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl
{
    internal sealed class RelayAisControlMasterFactory : SpecificMasterProtocolFactory<RelayAisControlMasterEndpoint, IRelayAisControlMaster>
    {
        public RelayAisControlMasterFactory()
            : base(new Func<RelayAisControlMasterEndpoint, AsyncLock, ICloseableMasterProtocol>(
                (protocol, wapLock) => new RelayAisControlMaster(protocol, wapLock, new ProtocolExceptionProtector())))
        {
        }

        public override PtclTypes PtclType
        {
            get { return PtclTypes.RelayAisControlMaster; }
        }
    }
}
