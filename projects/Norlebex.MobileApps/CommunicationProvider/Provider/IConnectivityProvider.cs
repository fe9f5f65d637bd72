/*
 * Groups a provider's connectivity parts: discovery, the previously connected devices, and the
 * live device connection.
 */
using Norlebex.MobileApps.CommunicationProvider.Connectivity;


namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
    public interface IConnectivityProvider
    {
        IDiscovery Discovery { get; }


        IDeviceDescriptorProvider DeviceDescriptorProvider { get; }


        IDeviceConnection DeviceConnection { get; }
    }
}
