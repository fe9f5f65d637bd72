/*
 * Hands out a protocol master of type TProtocol asynchronously, reports support as a bool result
 * plus an out flag, and signals changes through ProtocolUpdated.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    using System;
    using System.Threading.Tasks;

    public interface IProtocolProvider<TProtocol>
    {
        bool TryGetIsProtocolSupported(out bool isProtocolSupported);

        Task<TProtocol> CreateProtocolAsync();

        event EventHandler ProtocolUpdated;
    }
}
