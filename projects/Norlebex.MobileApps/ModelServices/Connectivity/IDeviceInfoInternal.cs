using Norlebex.MobileApps.CommunicationProvider.Connectivity;

namespace Norlebex.MobileApps.ModelServices.Connectivity
{
    /// <summary>
    /// This interface defines internal representation of <see cref="IDeviceInfo"/>.
    /// </summary>
    public interface IDeviceInfoInternal : IDeviceInfo
    {
        /// <summary>
        /// Gets device descriptor associated with represented device.
        /// </summary>
        IDeviceDescriptor Descriptor
        {
            // The descriptor this device info was created from by the device info factory.
            get;
        }
    }
}
