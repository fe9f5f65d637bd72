using Norlebex.MobileApps.ModelServices.Common;
using System;
using Norlebex.MobileApps.Model.Streamer;
using Norlebex.MobileApps.ModelServices.Connectivity;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface of the service which manages the pairing sequence with hearing instruments supporting streaming sound.
    /// </summary>
    public interface IPairingService : ISettingsService<IPairingSettings>
    {
        /// <summary>
        /// Found devices appear in the settings' DiscoveredDevices, and IsDiscovering reports
        /// whether discovery is running.
        /// </summary>
        ICommand StartDiscoveryCommand { get; }

        ICommand StopDiscoveryCommand { get; }

        /// <summary>
        /// Pending user steps for each device are tracked in ActivePairingRequests.
        /// </summary>
        ICommand<IDeviceInfo> PairCommand { get; }

        ICommand<IDeviceInfo> CancelPairingCommand { get; }

        /// <summary>
        /// Raised when a running discovery exceeds its time limit.
        /// </summary>
        event EventHandler DiscoveryTimeoutExceeded;
    }
}
