/*
 * Adds a string address to the general device descriptor for accessory devices.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    using Norlebex.MobileApps.CommunicationProvider.Connectivity;

    public interface IAccessoryDeviceDescriptor : IDeviceDescriptor
    {
        string Address { get; }
    }
}
