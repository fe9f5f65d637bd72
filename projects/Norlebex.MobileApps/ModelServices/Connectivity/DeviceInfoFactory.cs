/*
 * Builds the internal device info for a connected device by pairing its descriptor with the
 * streamer product info that the injected provider finds for the descriptor's name.
 */
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ProductCatalog.StreamerManagement;

namespace Norlebex.MobileApps.ModelServices.Connectivity
{
    public sealed class DeviceInfoFactory : IDeviceInfoFactory
    {
        private readonly IStreamerProductInfoProvider _streamerProductInfoProvider;

        public DeviceInfoFactory(IStreamerProductInfoProvider streamerProductInfoProvider)
        {
            _streamerProductInfoProvider = Guard.ArgumentNotNull(streamerProductInfoProvider, "streamerProductInfoProvider");
        }

        public IDeviceInfoInternal CreateDeviceInfo(IDeviceDescriptor deviceDescriptor)
        {
            Guard.ArgumentNotNull(deviceDescriptor, "deviceDescriptor");

            // The product lookup is keyed only on the descriptor's Name; nothing else from the
            // descriptor is used to pick it.
            return new DeviceInfo(deviceDescriptor, _streamerProductInfoProvider.RetrieveStreamerProductInfoByName(deviceDescriptor.Name));
        }
    }
}
