using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary> Interface of the service managing toggle programs.</summary>
    public interface IToggleProgramSelectionService : IProgramSelectionService<IToggleProgramDescriptor, IToggleProgramSettings>
    {
        /// <summary> The command to set the next toggle program as active program.</summary>
        ICommand MoveToNextToggleProgramCommand { get; }

        /// <summary> The command to set the toggle program with the startup property as active program.</summary>
        ICommand SetActiveToggleProgramToStartupCommand { get; }

        /// <summary> The command to internally declare the toggle program set as active program.</summary>
        ICommand<IToggleProgramDescriptor> DeclareActiveToggleProgramCommand { get; }
    }
}
