using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface that defines the service for controlling the relative volume.
    /// </summary>
    public interface IRelativeVolumeService
    {
        /// <summary>
        /// Command to increase the volume.
        /// </summary>
        ICommand<ActionSide> IncreaseVolumeCommand { get; }

        /// <summary>
        /// Command to decrease the volume.
        /// </summary>
        ICommand<ActionSide> DecreaseVolumeCommand { get; }
    }
}
