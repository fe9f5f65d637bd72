using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// The interface for controlling the absolute volume.
    /// </summary>
    public interface IAbsoluteVolumeService : ISideSettingsService<IAbsoluteVolumeSettings>
    {
        /// <summary>
        /// The command that increases the volume.
        /// </summary>
        ICommand<ActionSide> IncreaseVolumeCommand { get; }

        /// <summary>
        /// The command that decreases the volume.
        /// </summary>
        ICommand<ActionSide> DecreaseVolumeCommand { get; }
    }
}
