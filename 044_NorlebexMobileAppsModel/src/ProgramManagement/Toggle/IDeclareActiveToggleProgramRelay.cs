using System;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
    /// <summary>
    /// Defines an interface that manages the declaration of the toggle program.
    /// </summary>
    public interface IDeclareActiveToggleProgramRelay : IRelay
    {
        /// <summary> 
        /// Declare an active <see cref="IToggleProgram"/> to the device 
        /// or any other connected applications/modules.
        /// </summary>
        void DeclareActiveToggleProgram(IToggleProgram toggleProgram);

        /// <summary> 
        /// Event to indicate that the <see cref="IToggleProgram"/> has been declared (via theapp).
        /// </summary> 
        event EventHandler<EventArgs<IToggleProgram>> ActiveToggleProgramDeclared;
    }
}
