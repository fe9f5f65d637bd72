/*
 * Exposes one protocol type through three members: a Try-style support check, asynchronous
 * creation of the protocol, and a ProtocolUpdated event.
 */
using System;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    public interface IProtocolProvider<TProtocol>
    {
        bool TryGetIsProtocolSupported(out bool isProtocolSupported);

        Task<TProtocol> CreateProtocolAsync();

        event EventHandler ProtocolUpdated;
    }
}
