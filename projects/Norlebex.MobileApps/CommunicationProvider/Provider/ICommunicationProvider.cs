/*
 * Bundles one provider's descriptor with its connectivity, fitting and relay sub-providers, so
 * consumers reach all of them through a single object.
 */
using Norlebex.MobileApps.CommunicationProvider.Fitting;


namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
    public interface ICommunicationProvider
    {
        ICommunicationProviderDescriptor Descriptor { get; }


        IConnectivityProvider ConnectivityProvider { get; }


        IFittingProvider FittingProvider { get; }


        IRelayProvider RelayProvider { get; }
    }
}
