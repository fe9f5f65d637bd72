using System;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
    /// <summary>
    /// This relay serves 2 purposes:
    /// - given for Model internal calls, so that a fixed ToggleProgram is created if the relay is called.
    /// - Interface implementation to communicate changes (e.g. MLR plugin)
    /// </summary>
    public interface IDeclareActiveToggleProgramRelay : IRelay
    {
        /// <summary> 
        /// Declare an active Toggle Program and notify the change
        /// </summary>
        void DeclareActiveToggleProgram(IToggleProgram toggleProgram);

        /// <summary>
        /// Raised when the active toggle program has been declared. Passes the <see cref="IToggleProgram" /> as EventArgs.
        /// </summary>
        event EventHandler<EventArgs<IToggleProgram>> ActiveToggleProgramDeclared;
    }
}
