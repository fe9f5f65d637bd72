/*
 * Describes the accessory communication provider: its type is always Accessory, and it always
 * reports itself as the default.
 */
using Norlebex.MobileApps.CommunicationProvider;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Provider
{
    public sealed class AccessoryCommunicationProviderDescriptor : ICommunicationProviderDescriptor
    {
        public AccessoryCommunicationProviderDescriptor()
        {
        }

        public CommunicationProviderType ProviderType
        {
            get { return CommunicationProviderType.Accessory; }
        }

        public bool IsDefault
        {
            get { return true; }
        }
    }
}
