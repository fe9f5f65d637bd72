using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface that defines the service for toggling CROS and Hi "Mute" setting.
    /// </summary>
    public interface ICrosMuteService : ISettingsService<ICrosMuteSettings>
    {
        /// <summary>
        /// The command to set the status of the CROS mute.
        /// </summary>
        ICommand<bool> SetIsCrosMutedCommand { get; }

        /// <summary>
        /// The command to toggle the status of the CROS mute.
        /// </summary>
        ICommand ToggleIsCrosMutedCommand { get; }

        /// <summary>
        /// The command to set the status of the Hi side mute.
        /// </summary>
        ICommand<bool> SetIsHiMutedCommand { get; }

        /// <summary>
        /// The command to toggle the status of the Hi side mute.
        /// </summary>
        ICommand ToggleIsHiMutedCommand { get; }
    }
}
