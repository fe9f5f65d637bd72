using System;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices.Connectivity;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface of the connection service.
    /// </summary>
    public interface IConnectionService : ISettingsService<IConnectionSettings>
    {
        /// <summary>
        /// The command to connect to the specific device.
        /// </summary>
        ICommand<IDeviceInfo> OpenAndMaintainConnectionCommand { get; }

        /// <summary>
        /// The command to close the existing connection.
        /// </summary>
        ICommand CloseConnectionCommand { get; }

        /// <summary>
        /// Triggered when the connection was terminated by the streamer.
        /// </summary>
        event EventHandler<EventArgs<ConnectionFailure>> ConnectionFailed;

        /// <summary>
        ///  Command to perform a ping test.
        /// </summary>
        /// <remarks>
        /// This command will repetitively send a fixed-length byte array to the communication device and waits for an anticipated
        /// answer to deduce the speed of the information exchange between the smartphone communication module and the given communication device.
        /// </remarks>
        ICommand<IPingTestContainer> PerformPingTestCommand { get; }
    }
}
