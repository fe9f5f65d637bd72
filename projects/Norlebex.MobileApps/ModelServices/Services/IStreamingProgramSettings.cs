using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Settings of streaming programs
    /// </summary>
    public interface IStreamingProgramSettings : IProgramSettings<IStreamingProgramDescriptor>
    {
        /// <summary>
        /// Property that gives indicates if there are any programs paused
        /// </summary>
        bool HasPausedProgram { get; }

        /// <summary>
        /// Property that gives indicates if there are any active or paused programs
        /// </summary>
        bool HasActiveOrPausedProgram { get; }
    }
}
