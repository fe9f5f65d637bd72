using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface of the service which manages the data related to availability of connected hearing instrument.
    /// </summary>
    public interface IStreamerConnectivityService : ISettingsService<IStreamerConnectivitySettings>
    {
        /// <summary>
        /// The command to update the streamer connectivity.
        /// </summary>
        ICommand UpdateConnectivityStateCommand { get; }

        /// <summary>
        /// The command to send a beep to the hearing instruments.
        /// </summary>
        ICommand<ActionSide> SendBeepCommand { get; }
    }
}
