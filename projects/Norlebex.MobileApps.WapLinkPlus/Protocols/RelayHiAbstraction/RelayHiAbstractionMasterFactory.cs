/*
 * Supplies the factory for the RelayHiAbstraction protocol type. The base factory is given a
 * delegate that builds a RelayHiAbstractionMaster from an endpoint and the shared lock.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols;
using static Norlebex.Wap.Papi.Protocols.RelayHiAbstraction;
using Papi = Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction
{
    internal sealed class RelayHiAbstractionMasterFactory : SpecificMasterProtocolFactory<NoCallbacksEndpoint<Papi.IRelayHiAbstractionMaster>, IRelayHiAbstractionMaster>
    {
        #region ctor
        [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "reviewed")]
        public RelayHiAbstractionMasterFactory() :
            base((protocol, wapLock) =>
            {
                Contract.Requires(protocol != null);
                Contract.Requires(wapLock != null);

                // Each master gets its own new ProtocolExceptionProtector, while the endpoint and
                // lock come from the caller.
                return new RelayHiAbstractionMaster(protocol, wapLock, new ProtocolExceptionProtector());
            }) { }
        #endregion

        #region PtclType
        /// <summary>
        /// Identifies which protocol type this factory builds masters for.
        /// </summary>
        public override PtclTypes PtclType
        {
            get { return PtclTypes.RelayHiAbstraction; }
        }
        #endregion
    }
}
