using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle
{
    /// <summary>
    /// Contains all user actions for toggle program management.
    /// </summary>
    public interface IUserActionToggleProgramControlRelay : IRelay
    {
        /// <summary>
        /// Toggles the program on the hearing aids.
        /// </summary>
        /// <param name="actionSide">Defines the side which executed the toggle.</param>
        /// <returns>A Task for async waiting.</returns>
        Task ToggleProgramAsync(ActionSide actionSide = ActionSide.Undefined);

        /// <summary>
        /// Sets a specific program of the hearing aids.
        /// </summary>
        /// <param name="programId">The targeted program id.</param>
        /// <param name="actionSide">Defines the side which executed the toggle.</param>
        /// <returns>A Task for async waiting.</returns>
        Task SetProgramAsync(ProgramToggleId programId, ActionSide actionSide = ActionSide.Undefined);

        /// <summary>
        /// Activates the home program of the hearing aids.
        /// </summary>
        /// <param name="actionSide">Defines the side which executed the toggle.</param>
        /// <returns>A Task for async waiting.</returns>
        Task SetHomeProgramAsync(ActionSide actionSide = ActionSide.Undefined);

        /// <summary>
        /// Activates the mute program of the hearing aids.
        /// </summary>
        /// <param name="actionSide">Defines the side which executed the toggle.</param>
        /// <returns>A Task for async waiting.</returns>
        Task SetMuteProgramAsync(ActionSide actionSide = ActionSide.Undefined);
    }
}
