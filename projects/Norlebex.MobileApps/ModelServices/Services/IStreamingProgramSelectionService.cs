using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface of the service managing streaming programs
    /// </summary>
    public interface IStreamingProgramSelectionService : IProgramSelectionService<IStreamingProgramDescriptor, IStreamingProgramSettings>
    {

        /// <summary>
        /// The command to deactivate the streaming program.
        /// </summary>
        ICommand DeactivateStreamingProgramCommand { get; }

        /// <summary>
        /// The command to pause the streaming program.
        /// </summary>
        ICommand PauseStreamingProgramCommand { get; }

        /// <summary>
        /// The command to resume the streaming program.
        /// </summary>
        ICommand ResumeStreamingProgramCommand { get; }

    }
}
