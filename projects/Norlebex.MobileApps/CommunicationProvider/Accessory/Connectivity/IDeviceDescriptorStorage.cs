/*
 * Records devices as previously connected or removes them; DeviceDescriptorProvider is registered
 * as this storage and IDeviceDescriptorProvider.
 */
using Norlebex.MobileApps.CommunicationProvider.Connectivity;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    public interface IDeviceDescriptorStorage
    {
        void PersistPreviouslyConnectedDevice(IDeviceDescriptor deviceDescriptor);

        void RemovePreviouslyConnectedDevice(IDeviceDescriptor deviceDescriptor);
    }
}
