using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface that defines the service operating the state "microphone muted" on one or both hearing instruments.
    /// </summary>
    public interface IMuteService : ISideSettingsService<IMuteSettings>
    {
        /// <summary>
        /// The command to set whether the microphone is muted.
        /// </summary>
        ICommand<bool> SetIsMicMutedCommand { get; }

        /// <summary>
        /// The command to toggle the muted state of the microphone.
        /// </summary>
        ICommand ToggleIsMicMutedCommand { get; }

        /// <summary>
        /// The command to toggle the muted state of the microphone on a specific action side.
        /// </summary>
        ICommand<ActionSide> ToggleIsMicMutedForActionSideCommand { get; } 
    }
}
