/*
 * Toggle program manager that adds an unknown program and change notices; ToggleProgramChanged
 * carries the new program, while ToggleProgramMovedToNext carries no data.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
    /// <summary>
    /// Defines toggle program manager base interface
    /// </summary>
    public interface IToggleProgramManager : IProgramManager<IToggleProgram>
    {
        IToggleProgram UnknownToggleProgram { get; }

        event EventHandler<EventArgs<IToggleProgram>> ToggleProgramChanged;
        event EventHandler ToggleProgramMovedToNext;
    }
}
