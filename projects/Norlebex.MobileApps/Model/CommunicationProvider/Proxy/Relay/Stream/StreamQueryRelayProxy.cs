/*
 * Exposes stream queries of the active provider through one object. The constructor hands the base
 * a selector that reaches StreamQueryRelay, and each method passes its arguments to Subject and
 * returns the relay's task as it is, without awaiting it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.Stream
{
    #region Using

    #endregion

    public sealed class StreamQueryRelayProxy : RelayProxyBase<IStreamQueryRelay>, IStreamQueryRelay
    {
        #region Constructors

        public StreamQueryRelayProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.RelayProvider.StreamRelayProvider.StreamQueryRelay)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Because the task is returned rather than awaited, any fault or cancellation reaches the
        /// caller only when it awaits the result.
        /// </summary>
        public Task<IEnumerable<IStreamDescriptor>> GetInfoForAllStreamsAsync()
        {
            return Subject.GetInfoForAllStreamsAsync();
        }

        public Task<string> GetStreamNameAsync(byte streamIdentifier)
        {
            return Subject.GetStreamNameAsync(streamIdentifier);
        }

        public Task<IStreamDescriptor> GetInfoForSingleStreamAsync(byte streamIdentifier)
        {
            return Subject.GetInfoForSingleStreamAsync(streamIdentifier);
        }

        #endregion
    }
}
