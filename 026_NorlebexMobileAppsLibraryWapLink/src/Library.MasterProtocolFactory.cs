/*
 * Creates master protocols by choosing one of a set of specific factories, each of which reports
 * the protocol type it builds and its PAPI protocol id. The parameterless constructor registers a
 * fixed list of eight. The other constructor accepts any set. CreateAsync picks the first factory
 * whose Type equals TProtocol and awaits that factory's result. SupportedProtocols exposes the
 * same set as a map from protocol id to type.
 */
namespace Norlebex.MobileApps.Library.WapLinkPlus
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;

    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.MobileApps.Core.Threading;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiAbstraction;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamerInfo;
    using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayVersion;
    using Norlebex.Wap.Papi;
    using Norlebex.Wap.Papi.Protocols;

    internal sealed class MasterProtocolFactory : IMasterProtocolFactory
    {
        private readonly IEnumerable<ISpecificMasterProtocolFactory> _factories;

        /// <summary>
        /// The order of this list matters because CreateAsync takes the first match, so an earlier
        /// entry with the same Type hides any later one.
        /// </summary>
        public MasterProtocolFactory()
            : this(
                new ISpecificMasterProtocolFactory[]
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

        public MasterProtocolFactory(IEnumerable<ISpecificMasterProtocolFactory> factories)
        {
            _factories = Guard.ArgumentNotNull(factories, "factories");
        }

        public async Task<ICloseableMasterProtocol> CreateAsync<TProtocol>(WapLinkPlusClient wapClient, AsyncLock wapLock)
            where TProtocol : IMasterProtocol
        {
            // Both arguments are checked here, before the lookup, so a null argument fails even
            // when no factory matches.
            Guard.ArgumentNotNull(wapClient, "wapClient");
            Guard.ArgumentNotNull(wapLock, "wapLock");

            // Matching uses exact type equality, so a subtype or an interface of a registered type
            // finds no factory.
            var factory = _factories.FirstOrDefault(f => f.Type == typeof(TProtocol));
            if (factory == null)
            {
                throw new System.ArgumentException(string.Format(CultureInfo.InvariantCulture, "No factory for ProtocolType. {0}", typeof(TProtocol)));
            }

            return await factory.CreateAsync(wapClient, wapLock);
        }

        public IReadOnlyDictionary<PtclTypes, System.Type> SupportedProtocols
        {
            get
            {
                // The dictionary is rebuilt on every read. ToDictionary throws ArgumentException
                // if two factories share a PtclType, even though CreateAsync would still accept
                // them.
                return _factories.ToDictionary(f => f.PtclType, f => f.Type);
            }
        }
    }
}
