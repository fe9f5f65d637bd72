/*
 * Exposes the toggle programs, the active one with a flag telling whether one exists, and an event
 * that carries the newly active program.
 */
using System;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.Model.ProgramManagement
{
    public interface IToggleProgramProvider
    {
        IReadOnlyObservableCollection<IToggleProgram> TogglePrograms { get; }

        IToggleProgram ActiveToggleProgram { get; }

        bool HasActiveToggleProgram { get; }

        event EventHandler<EventArgs<IToggleProgram>> ActiveToggleProgramChanged;
    }
}
