using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.CommunicationProvider.Fitting;

namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
    /// <summary>
    /// Defines a class that creates a toggle program.
    /// </summary>
    public interface IToggleProgramFactory
    {
        /// <summary>
        /// Creates a toggle program for specified side.
        /// </summary>
        /// <param name="side">Side</param>
        /// <param name="fittedToggleProgram">Fitted toggle program</param>
        /// <returns>Toggle program</returns>
        IToggleProgram CreateToggleProgram(Side side, IFittedToggleProgram fittedToggleProgram);

        /// <summary>
        /// Creates a binaural toggle program.
        /// </summary>
        /// <param name="leftFittedToggleProgram">Left fitted toggle program</param>
        /// <param name="rightFittedToggleProgram">Right fitted toggle program</param>
        /// <returns>Toggle program</returns>
        IToggleProgram CreateBinauralToggleProgram(IFittedToggleProgram leftFittedToggleProgram, IFittedToggleProgram rightFittedToggleProgram);

        /// <summary>
        /// Creates a unknown toggle program for specified side.
        /// </summary>
        /// <param name="side">Side</param>
        /// <returns>Toggle program</returns>
        IToggleProgram CreateUnknownToggleProgram(Side side);
        /// <summary>
        /// Unknown program for both sides at once, used when the active program cannot be
        /// identified; it differs from the null program.
        /// </summary>
        IToggleProgram CreateBinauralUnknownToggleProgram();

        /// <summary>
        /// Creates a null toggle program.
        /// </summary>
        /// <returns>Toggle program</returns>
        IToggleProgram CreateNullToggleProgram();
    }
}
