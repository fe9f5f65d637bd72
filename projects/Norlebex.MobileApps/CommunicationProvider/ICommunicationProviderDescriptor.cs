/*
 * Identifies a provider by its type and marks whether it is the default one.
 */
namespace Norlebex.MobileApps.CommunicationProvider
{
    public interface ICommunicationProviderDescriptor
    {
        CommunicationProviderType ProviderType { get; }


        bool IsDefault { get; }
    }
}
