/*
 * Exposes the active program and raises ActiveProgramChanged with the new program as the event
 * data.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.ProgramManagement
{
    public interface IActiveProgramProvider
    {
        IModifiableProgram ActiveProgram { get; }

        event EventHandler<EventArgs<IModifiableProgram>> ActiveProgramChanged;
    }
}
