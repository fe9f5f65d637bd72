/*
 * Relay that fetches descriptors for all streams or for a single stream, and a stream's name, each
 * keyed by its byte identifier.
 */
using System.Collections.Generic;
using System.Threading.Tasks;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.Stream
{
    public interface IStreamQueryRelay : IRelay
    {
        Task<IEnumerable<IStreamDescriptor>> GetInfoForAllStreamsAsync();


        Task<string> GetStreamNameAsync(byte streamIdentifier);


        Task<IStreamDescriptor> GetInfoForSingleStreamAsync(byte streamIdentifier);
    }
}
