/*
 * Builds a streamer from a device descriptor, or a null streamer that needs no descriptor.
 */
using Norlebex.MobileApps.CommunicationProvider.Connectivity;

namespace Norlebex.MobileApps.Model.StreamerManagement
{
    public interface IStreamerFactory
    {
        IStreamer CreateStreamer(IDeviceDescriptor descriptor);

        IStreamer CreateNullStreamer();
    }
}
