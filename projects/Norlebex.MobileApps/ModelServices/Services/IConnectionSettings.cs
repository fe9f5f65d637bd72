using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices.Connectivity;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface for the connection settings.
    /// </summary>
    public interface IConnectionSettings : IValidatableSettings
    {
        /// <summary>
        /// Property to indicate the presence of a previous connection.
        /// </summary>
        bool HasPreviouslyConnectedDevice { get; }

        /// <summary>
        /// Property that represents the previously connected device.
        /// </summary>
        IDeviceInfo PreviouslyConnectedDevice { get; }

        /// <summary>
        /// Property that represents the state of the connection.
        /// </summary>
        DeviceConnectionState ConnectionState { get; }
    }
}
