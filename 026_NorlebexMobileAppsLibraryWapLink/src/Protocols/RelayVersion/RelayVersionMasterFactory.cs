/*
 * Builds relay-version masters: it ties PT_RELAY_VERSION to a RelayVersionMaster wrapped around a
 * NoCallbacksEndpoint that the base factory has already opened.
 */
using System;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Utilities;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Protocols.RelayVersion;


namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayVersion
{
    internal sealed class RelayVersionMasterFactory : SpecificMasterProtocolFactory<NoCallbacksEndpoint<Norlebex.Wap.Papi.Protocols.IRelayVersionMaster>, IRelayVersionMaster>
    {
        /// <summary>
        /// One static delegate serves every factory instance, but each call creates a new
        /// ProtocolExceptionProtector, so no two masters share a protector.
        /// </summary>
        private static readonly Func<NoCallbacksEndpoint<Norlebex.Wap.Papi.Protocols.IRelayVersionMaster>, AsyncLock, ICloseableMasterProtocol> _wrapper = (protocol, wapLock) => new RelayVersionMaster(protocol, wapLock, new ProtocolExceptionProtector());

        public RelayVersionMasterFactory()
            : base(_wrapper)
        {
        }

        public override PtclTypes PtclType
        {
            get
            {
                // This is the protocol type the factory serves.
                return PtclTypes.PT_RELAY_VERSION;
            }
        }
    }
}
