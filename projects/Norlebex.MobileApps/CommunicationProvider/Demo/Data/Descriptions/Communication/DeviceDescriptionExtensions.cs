using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Connectivity;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication
{
    /// <summary>
    /// Extension methods for <see cref="IDeviceDescription"/>.
    /// </summary>
    public static class DeviceDescriptionExtensions
    {
        #region IDeviceDescription extensions

        /// <summary>
        /// Converts the <see cref="IDeviceDescription"/> to a <see cref="IDeviceDescriptor"/>.
        /// </summary>
        /// <param name="deviceDescription">Description of the device.</param>
        /// <returns>A <see cref="IDeviceDescriptor"/>.</returns>
        public static IDeviceDescriptor ToDeviceDescriptor(this IDeviceDescription deviceDescription)
        {
            // Throws on null rather than creating a descriptor with no description behind it.
            Guard.ArgumentNotNull(deviceDescription, nameof(deviceDescription));

            return new DeviceDescriptor(deviceDescription);
        }

        #endregion
    }
}
