/*
 * Holds the available programs of type TProgram, a flag with a change event telling whether
 * program data exists, and a null-object program instance.
 */
using System;
using Norlebex.MobileApps.Core.Collections;

namespace Norlebex.MobileApps.Model.ProgramManagement
{
    public interface IProgramManager<TProgram> where TProgram : IModifiableProgram
    {
        bool HasProgramData { get; }

        event EventHandler HasProgramDataChanged;

        IReadOnlyObservableCollection<TProgram> AvailablePrograms { get; }

        TProgram NullProgramInstance { get; }
    }
}
