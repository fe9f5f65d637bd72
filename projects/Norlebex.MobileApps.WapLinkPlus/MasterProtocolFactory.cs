/*
 * Picks and runs the protocol-specific factory that matches a requested master protocol type, and
 * reports which protocol identifiers map to which types. The list of per-protocol factories is
 * fixed at construction, with eight built-in ones by default. CreateAsync and SupportedProtocols
 * both walk that same list. CreateAsync checks its two arguments, finds the factory by exact type,
 * then passes the client and the shared lock on to it and returns its result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamerInfo;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayVersion;
using Norlebex.Wap.Papi;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.WapLinkPlus
{
    internal sealed class MasterProtocolFactory : IMasterProtocolFactory
    {
        /// <summary>
        /// Enumerated again on every lookup and every read of SupportedProtocols, so a lazily
        /// evaluated sequence passed in is re-evaluated each time.
        /// </summary>
        private readonly IEnumerable<ISpecificMasterProtocolFactory> _factories;

        public MasterProtocolFactory()
            : this(new ISpecificMasterProtocolFactory[]
            {
                new RelayHiRemoteControlMasterFactory(),
                new RelayHiRemoteControlMaster2Factory(),
                new RelayStreamerMasterFactory(),
                new RelayStreamerMaster2Factory(),
                new RelayStreamerInfoMasterFactory(),
                new RelayAisControlMasterFactory(),
                new RelayVersionMasterFactory(),
                new RelayHiAbstractionMasterFactory()
            })
        {
        }

        public MasterProtocolFactory(IEnumerable<ISpecificMasterProtocolFactory> factories) { _factories = Guard.ArgumentNotNull(factories, "factories"); }

        public async Task<ICloseableMasterProtocol> CreateAsync<TProtocol>(WapLinkPlusClient wapClient, AsyncLock wapLock) where TProtocol : IMasterProtocol
        {
            Guard.ArgumentNotNull(wapClient, "wapClient");
            Guard.ArgumentNotNull(wapLock, "wapLock");

           
            // Matches on exact type equality, not assignability, so asking for a base or derived
            // interface of a registered type finds nothing; if two factories share a type, the
            // first in list order wins.
            var factory = _factories.FirstOrDefault(f => f.Type == typeof(TProtocol) );

            if (factory == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "No factory for ProtocolType. {0}", typeof(TProtocol)));
            }

            return await factory.CreateAsync(wapClient, wapLock);
        }

        public IReadOnlyDictionary<PtclTypes, Type> SupportedProtocols
        {
            get
            {
                // A new dictionary is built on each read; two factories with the same PtclType
                // would make ToDictionary throw ArgumentException.
                return _factories.ToDictionary(f => f.PtclType, f => f.Type);
            }
        }
    }
}
