using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface that defines the service of streaming program volume settings.
    /// </summary>
    public interface IStreamingProgramVolumeService
    {
        /// <summary>
        /// Command to increase the volume of <see cref="IStreamingProgramDescriptor"/>.
        /// </summary>
        ICommand AdjustVolumeUpCommand { get; }

        /// <summary>
        /// Command to decrease the volume of <see cref="IStreamingProgramDescriptor"/>.
        /// </summary>
        ICommand AdjustVolumeDownCommand { get; }

    }
}
