using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle
{
    /// <summary>
    /// Defines an interface that manages the control of the toggle program.
    /// </summary>
    public interface IUserActionToggleProgramControlRelay : IRelay
    {
        /// <summary> 
        /// Initiate a user action to toggle the <see cref="IToggleProgram"/>.
        /// </summary>
        /// <param name="actionSide">The action side to toggle the program for. Default: <see cref="ActionSide.Both"/> </param>
        Task ToggleProgramAsync(ActionSide actionSide = ActionSide.Both);

        /// <summary> 
        /// Initiate a user action to set a specific <see cref="IToggleProgram"/>.
        /// </summary>
        /// <param name="programId">Program Id of the toggle program to be set</param>
        /// <param name="actionSide">The action side to set the program for. Default: <see cref="ActionSide.Both"/> </param>
        Task SetProgramAsync(ProgramToggleId programId, ActionSide actionSide = ActionSide.Both);

        /// <summary> 
        /// Initiate a user action to set the <see cref="IToggleProgram"/> to Home.
        /// </summary>
        /// <param name="actionSide">The action side to set the program for. Default: <see cref="ActionSide.Both"/> </param>
        Task SetHomeProgramAsync(ActionSide actionSide = ActionSide.Both);

        /// <summary> 
        /// Initiate a user action to set the <see cref="IToggleProgram"/> to Mute.
        /// </summary>
        /// <param name="actionSide">The action side to set the program for. Default: <see cref="ActionSide.Both"/> </param>
        Task SetMuteProgramAsync(ActionSide actionSide = ActionSide.Both);
    }
}
