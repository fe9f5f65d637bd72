/*
 * Generic base for factories that open an endpoint and wrap it in a master protocol object.
 * CreateAsync creates a fresh TEndpoint and opens it on the given client and lock. Only after that
 * does it pass the endpoint and the same lock to the wrapper the subclass supplied. Subclasses add
 * only the protocol type.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;


namespace Norlebex.MobileApps.Library.WapLinkPlus
{
    internal abstract class SpecificMasterProtocolFactory<TEndpoint, TProtocol> : ISpecificMasterProtocolFactory
        where TEndpoint : class, IEndpoint, new()
        where TProtocol : IMasterProtocol
    {
        private readonly Func<TEndpoint, AsyncLock, ICloseableMasterProtocol> _wrapper;

        protected SpecificMasterProtocolFactory(Func<TEndpoint, AsyncLock, ICloseableMasterProtocol> wrapper)
        {
            // A null wrapper is rejected here at construction, not on the first CreateAsync.
            _wrapper = Guard.ArgumentNotNull(wrapper, "wrapper");
        }

        public abstract PtclTypes PtclType
        {
            get;
        }

        public Type Type
        {
            // Reports the protocol interface being produced, not the endpoint type.
            get { return typeof(TProtocol); }
        }

        public async Task<ICloseableMasterProtocol> CreateAsync(WapLinkPlusClient wapClient, AsyncLock wapLock)
        {
            Guard.ArgumentNotNull(wapClient, "wapClient");
            Guard.ArgumentNotNull(wapLock, "wapLock");
            // The new() constraint allows a separate endpoint to be created for every call.
            var protocol = new TEndpoint();
            // If opening throws, the wrapper is never called and the exception reaches the caller.
            await protocol.OpenAsync(wapClient, wapLock);
            return _wrapper(protocol, wapLock);
        }
    }
}
