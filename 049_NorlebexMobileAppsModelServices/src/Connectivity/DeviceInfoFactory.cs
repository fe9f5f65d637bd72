namespace Norlebex.MobileApps.ModelServices.Connectivity
{
    using Norlebex.MobileApps.CommunicationProvider.Connectivity;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.ProductCatalog.StreamerManagement;

    /// <summary>
    /// Factory for the <see cref="IDeviceInfoInternal"/> interface.
    /// </summary>
    public sealed class DeviceInfoFactory : IDeviceInfoFactory
    {
        private readonly IStreamerProductInfoProvider _streamerProductInfoProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceInfoFactory"/> class.
        /// </summary>
        public DeviceInfoFactory(IStreamerProductInfoProvider streamerProductInfoProvider)
        {
            // Catalog lookups go through this provider, so a DeviceInfo always carries whatever it
            // returns for the device name.
            _streamerProductInfoProvider = Guard.ArgumentNotNull(streamerProductInfoProvider, "streamerProductInfoProvider");
        }

        /// <summary>
        /// Creates the device information based on the device descriptor.
        /// </summary>
        /// <param name="deviceDescriptor">The device descriptor.</param>
        /// <returns>The newly created device info holder.</returns>
        public IDeviceInfoInternal CreateDeviceInfo(IDeviceDescriptor deviceDescriptor)
        {
            Guard.ArgumentNotNull(deviceDescriptor, "deviceDescriptor");
            // The catalog is matched by device name only. DeviceInfo rejects a null product info,
            // so a failed lookup that returns null throws ArgumentNull here.
            return new DeviceInfo(deviceDescriptor, _streamerProductInfoProvider.RetrieveStreamerProductInfoByName(deviceDescriptor.Name));
        }
    }
}
