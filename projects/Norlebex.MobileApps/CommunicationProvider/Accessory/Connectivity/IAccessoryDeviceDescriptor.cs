/*
 * Adds an address string to the general device descriptor, for accessory connections.
 */
using Norlebex.MobileApps.CommunicationProvider.Connectivity;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    public interface IAccessoryDeviceDescriptor : IDeviceDescriptor
    {
        string Address { get; }
    }
}
