using Norlebex.MobileApps.CommunicationProvider.Connectivity;

namespace Norlebex.MobileApps.ModelServices.Connectivity
{
    /// <summary>
    /// This interface defines factory to create <see cref="IDeviceInfoInternal"/>.
    /// </summary>
    public interface IDeviceInfoFactory
    {
        /// <summary>
        /// Creates an instance of <see cref="IDeviceInfoInternal"/>.
        /// </summary>
        /// <param name="deviceDescriptor">Related device descriptor.</param>
        /// <returns>Created device info.</returns>
        IDeviceInfoInternal CreateDeviceInfo(IDeviceDescriptor deviceDescriptor);
    }
}
