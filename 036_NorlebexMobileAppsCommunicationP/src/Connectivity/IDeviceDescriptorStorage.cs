/*
 * Declares writes to the set of previously connected devices, adding or removing one descriptor;
 * DeviceDescriptorProvider implements it in this container.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    using Norlebex.MobileApps.CommunicationProvider.Connectivity;

    public interface IDeviceDescriptorStorage
    {
        void PersistPreviouslyConnectedDevice(IDeviceDescriptor deviceDescriptor);

        void RemovePreviouslyConnectedDevice(IDeviceDescriptor deviceDescriptor);
    }
}
