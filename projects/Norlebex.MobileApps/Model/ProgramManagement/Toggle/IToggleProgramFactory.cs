using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
    /// <summary>
    /// Interface for instance of ToggleProgram
    /// </summary>
    public interface IToggleProgramFactory
    {
        /// <summary>
        /// Creates a toggle program for the given side and program.
        /// </summary>
        /// <param name="side">The target side.</param>
        /// <param name="fittedToggleProgram">The fitted toggle program.</param>
        /// <returns>A new instance of <see cref="IToggleProgram"/>.</returns>
        IToggleProgram CreateToggleProgram(Side side, IFittedToggleProgram fittedToggleProgram);

        /// <summary>
        /// Creates a binaural toggle program from a left and right toggle program.
        /// </summary>
        /// <param name="leftFittedToggleProgram">Toggle program assigned to the left side.</param>
        /// <param name="rightFittedToggleProgram">Toggle program assigned to the right side.</param>
        /// <returns>A new instance of <see cref="IToggleProgram"/>.</returns>
        IToggleProgram CreateBinauralToggleProgram(IFittedToggleProgram leftFittedToggleProgram, IFittedToggleProgram rightFittedToggleProgram);

        /// <summary>
        /// Creates an unknown program
        /// </summary>
        /// <param name="side">The side of the toggle program.</param>
        /// <returns>A new instance of <see cref="IToggleProgram"/>.</returns>
        IToggleProgram CreateUnknownToggleProgram(Side side);

        /// <summary>
        /// Creates an binaural unknown toggle program to inform otherside.
        /// </summary>
        /// <returns>A new instance of <see cref="IToggleProgram"/>.</returns>
        IToggleProgram CreateBinauralUnknownToggleProgram();

        /// <summary>
        /// Gets the null toggle program.
        /// </summary>
        /// <returns>The null instance of <see cref="IToggleProgram"/>.</returns>
        IToggleProgram CreateNullToggleProgram();
    }
}
