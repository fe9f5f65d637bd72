/*
 * Creates a master protocol in two steps: CreateAsync opens a new endpoint against the client
 * under the given lock. It then passes that open endpoint and the same lock to the wrapper that
 * the subclass supplied.
 */
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi;

namespace Norlebex.MobileApps.WapLinkPlus
{
    internal abstract class SpecificMasterProtocolFactory<TEndpoint, TProtocol> : ISpecificMasterProtocolFactory
        where TEndpoint : class, IEndpoint, new()
        where TProtocol : IMasterProtocol
    {
        [NotNull]
        private readonly Func<TEndpoint, AsyncLock, ICloseableMasterProtocol> _wrapper;

        protected SpecificMasterProtocolFactory([NotNull] Func<TEndpoint, AsyncLock, ICloseableMasterProtocol> wrapper)
        {
            _wrapper = Guard.ArgumentNotNull(wrapper, "wrapper");
        }

        /// <summary>
        /// This reports the protocol interface type, not the endpoint type.
        /// </summary>
        public Type Type
        {
            get { return typeof (TProtocol); }
        }

        public abstract Wap.Papi.Protocols.PtclTypes PtclType { get; }

        [NotNull, ItemCanBeNull]
        public async Task<ICloseableMasterProtocol> CreateAsync([NotNull] WapLinkPlusClient wapClient,
            [NotNull] AsyncLock wapLock)
        {
            Guard.ArgumentNotNull(wapClient, "wapClient");
            Guard.ArgumentNotNull(wapLock, "wapLock");

            var endpoint = new TEndpoint();
            // The wrapper runs only after OpenAsync completes, so if opening throws, the exception
            // propagates and no wrapper is built.
            await endpoint.OpenAsync(wapClient, wapLock).ConfigureAwait(false);

            return _wrapper(endpoint, wapLock);
        }
    }
}
