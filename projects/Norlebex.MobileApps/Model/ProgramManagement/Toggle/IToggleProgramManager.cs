using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
    /// <summary>
    /// Interface for program manager for ToggleProgram
    /// </summary>
    public interface IToggleProgramManager : IProgramManager<IToggleProgram>
    {
        /// <summary>
        /// Holds the <see cref="IToggleProgram"/> for unknown <see cref="ProgramToggleId">program identifier</see>.
        /// </summary>
        IToggleProgram UnknownToggleProgram { get; }

        /// <summary>
        /// Raised when the <see cref="IToggleProgram"/> has changed. The <see cref="EventArgs{T}" /> contains the required <see cref="IToggleProgram"/>.
        /// </summary>
        event EventHandler<EventArgs<IToggleProgram>> ToggleProgramChanged;

        /// <summary>
        /// Raised when the active toggle program has been switched to the first program.
        /// </summary>
        event EventHandler ToggleProgramMovedToNext;
    }
}
