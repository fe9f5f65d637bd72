/*
 * A factory builds internal device info from a communication-layer device descriptor, and the
 * internal view keeps that descriptor reachable.
 */
using Norlebex.MobileApps.CommunicationProvider.Connectivity;

namespace Norlebex.MobileApps.ModelServices.Connectivity
{
    public interface IDeviceInfoFactory
    {
        IDeviceInfoInternal CreateDeviceInfo(IDeviceDescriptor deviceDescriptor);
    }

    public interface IDeviceInfoInternal : IDeviceInfo
    {
        IDeviceDescriptor Descriptor { get; }
    }
}
