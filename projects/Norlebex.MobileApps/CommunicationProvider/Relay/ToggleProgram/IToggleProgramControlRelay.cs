/*
 * Relay that toggles the program, selects one by ProgramToggleId, or switches to the home or mute
 * program. Every method defaults to ActionSide.Global.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram
{
    public interface IToggleProgramControlRelay : IRelay
    {
        Task ToggleProgramAsync(ActionSide actionSide = ActionSide.Global);


        Task SetProgramAsync(ProgramToggleId programId, ActionSide actionSide = ActionSide.Global);


        Task SetHomeProgramAsync(ActionSide actionSide = ActionSide.Global);


        Task SetMuteProgramAsync(ActionSide actionSide = ActionSide.Global);
    }
}
