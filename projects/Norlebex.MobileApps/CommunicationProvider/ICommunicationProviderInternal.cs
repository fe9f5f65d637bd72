using Norlebex.MobileApps.CommunicationProvider.Provider;

namespace Norlebex.MobileApps.CommunicationProvider
{
    /// <summary>
    /// A communication provider as the provider manager holds it: the provider and its start/stop
    /// service.
    /// </summary>
    public interface ICommunicationProviderInternal : ICommunicationProvider, ICommunicationProviderService
    {
    }
}
