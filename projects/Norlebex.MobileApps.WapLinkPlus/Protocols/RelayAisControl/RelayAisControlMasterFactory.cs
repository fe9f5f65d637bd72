/*
 * Builds relay AIS control masters by opening a RelayAisControlMasterEndpoint, then wrapping it
 * with the shared lock and an exception protector.
 */
using Norlebex.MobileApps.Core.Threading;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl
{
    internal sealed class RelayAisControlMasterFactory : SpecificMasterProtocolFactory<RelayAisControlMasterEndpoint, IRelayAisControlMaster>
    {
        /// <summary>
        /// Each created master gets its own new ProtocolExceptionProtector instance.
        /// </summary>
        public RelayAisControlMasterFactory()
            : base((protocol, wapLock) => new RelayAisControlMaster(protocol, wapLock, new ProtocolExceptionProtector()))
        {

        }

        public override Wap.Papi.Protocols.PtclTypes PtclType
        {
            get { return Wap.Papi.Protocols.PtclTypes.RelayAisControl; }
        }
    }
}
