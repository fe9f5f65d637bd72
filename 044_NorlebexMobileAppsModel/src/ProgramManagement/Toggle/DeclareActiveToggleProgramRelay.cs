/*
 * Passes a declared active toggle program to subscribers of ActiveToggleProgramDeclared, wrapped
 * in event args, and reports itself as connected.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
    using System;
    using Core.Common.Events;
    using MobileApps.CommunicationProvider;

    public sealed class DeclareActiveToggleProgramRelay : IDeclareActiveToggleProgramRelay
    {
        public void DeclareActiveToggleProgram(IToggleProgram toggleProgram)
        {
            ActiveToggleProgramDeclared.Notify(this, new EventArgs<IToggleProgram>(toggleProgram));
        }

        public event EventHandler<EventArgs<IToggleProgram>> ActiveToggleProgramDeclared;

        /// <summary>
        /// Status is fixed at Connected, and nothing in this class raises StatusChanged.
        /// </summary>
        public RelayStatus Status
        {
            get { return RelayStatus.Connected; }
        }
        
        public event EventHandler<EventArgs<RelayStatus>> StatusChanged;
    }
}
